/*
 * Chooses what an other-window button does on click. Dungeon buttons show a no-ad sprite and open
 * the window directly when the dungeon key is 1, and otherwise show an ad sprite and ask the
 * parent's ad shop for a video. Other button types keep the inspector's is_ADMediation value.
 */
using UnityEngine;

public class UIWindowOther : Root_Common
{
	// Load other Panel
	public UIWindowOtherType	BtnType	= UIWindowOtherType.Exit;
	
	public bool is_ADMediation; // AD Button Panel
	
	public UIManager CS_uiManager;
	
	public AD_Shop CS_adMob;
	
	UISprite UI_this;
	
	void Awake ()
	{		
		if (CS_uiManager == null) {
			CS_uiManager = GameObject.FindWithTag ("UIManager").GetComponent<UIManager> ();
		}
		
		// Looked up whatever the inspector flag says, since OnEnable may turn is_ADMediation on.
		if (CS_adMob == null) {
			CS_adMob = transform.parent.GetComponent<AD_Shop> ();
		}
		
		if (UI_this == null) {	UI_this = GetComponent<UISprite>(); }
	}
	
	void OnEnable ()
	{
		// Sprite and flag are set again on every enable, so a change in the dungeon key shows the
		// next time the button appears.
		if(CS_uiManager.CharAbillity_DungeonKey == 1 && BtnType == UIWindowOtherType.AD_EventDungeon)
		{
			UI_this.spriteName = "txt_graveyard_no_ad".ToString ();
			is_ADMediation	= false;
		}else if(BtnType == UIWindowOtherType.AD_EventDungeon){
			UI_this.spriteName = "txt_infinitedungeon".ToString ();
			is_ADMediation	= true;
		}
		
		if(CS_uiManager.CharAbillity_DungeonKey == 1 && BtnType == UIWindowOtherType.AD_Dungeon_Castle)
		{
			UI_this.spriteName = "txt_castle_no_ad".ToString ();
			is_ADMediation	= false;
		}else if(BtnType == UIWindowOtherType.AD_Dungeon_Castle){
			UI_this.spriteName = "txt_caslte_ad".ToString ();
			is_ADMediation	= true;
		}
	}
	
	void OnClick ()
	{	// Call from the [ UIWindowOtherScript ]
		if (!is_ADMediation) {
			CS_uiManager.UIWindow_other (BtnType);
		} else {
			CS_adMob.ReQuest_ADVideo (BtnType);
		}
	}
}
