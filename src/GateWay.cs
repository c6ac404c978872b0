/*
 * A trigger that moves the player to nextScene. For the GateWay type, it instead sends the player
 * to the cave entrance or opens the gateway list UI.
 */
using UnityEngine;

public class GateWay : Root_Common
{

    public SceneType nextScene;

    public string Str_name;

    Vector3 Vec3_pos;

    UIManager CS_uiManager;
	// Use this for initialization
	void Awake ()
    {	
	
	}
    	
	void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player_"))
        {
            
            if(nextScene == SceneType.GateWay)
            {
                // The UI manager is looked up only the first time a gateway-type trigger is
                // entered.
                if(CS_uiManager == null)
                {
                    CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
                }

                // A LastHaveSeen of 0 sends the player to Level_0_1_cave_Enter instead of opening
                // the list.
                if(CS_uiManager.LastHaveSeen == 0)
                {
                    other.GetComponent<PlayerControl>().MoveScene(SceneType.Level_0_1_cave_Enter, false);
                }
                else
                {
                    Call_GateWay();
                }
                
                
            }
            else
            {
                NextScene(other.transform);
            }
            
        }
    }


    void Call_GateWay()
    {
        CS_uiManager.Call_GateWayList(true);
    }


    void NextScene(Transform Trans_other)
    {
        Trans_other.GetComponent<PlayerControl>().MoveScene(nextScene, false);

    }
}
