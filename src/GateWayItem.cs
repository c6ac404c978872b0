/*
 * Floor button in the gateway list: GateWayList gives it a 1-based FloorIndex and shows or hides
 * it, and a click calls UIManager.UIWindow_Center with Btn_GateWayExit and then sends the player
 * to the scene for that floor.
 */
using UnityEngine;

public class GateWayItem : Root_Common
{
    public UILabel UILabel_floor;
    public int i_floorIndex;

    Transform Trans_this;
    GameObject GObj_this;

    PlayerControl CS_Player;
    UIManager CS_uiManager;

    public int FloorIndex 
    {
        set
        {
            this.i_floorIndex = value;
        }
        get
        {
            return this.i_floorIndex;
        }
    }

	void Awake () 
	{
        Trans_this = base.transform;
        GObj_this = base.gameObject;

        // When no label is assigned, the UILabel on the first child is used.
        if (UILabel_floor == null)
        {
            UILabel_floor = Trans_this.GetChild(0).GetComponent<UILabel>();
        }
	}

    public void View_CurFloor(bool is_state)
    {
        GObj_this.SetActive(is_state);
        UILabel_floor.text = FloorIndex.ToString();
    }

    void OnClick()
    {
        if(CS_Player == null)
        {
            CS_Player = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();
        }

        if(CS_uiManager == null)
        {
            CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        }

        CS_uiManager.UIWindow_Center(UIWindowType.Btn_GateWayExit);

        // Floors are 1-based but the scene value is 0-based, so floor 3 moves the player to
        // (SceneType)2.
        CS_Player.MoveScene((SceneType)(FloorIndex-1), false);
    }
}
