/*
 * Passes its window type to the UI manager's window handler on click, except that the portal
 * button does nothing while the loaded scene is named Town.
 */
using UnityEngine;

public class UI_Window : Root_Common 
{	// Windows - OPEN & CLOSE ( Shop, Leaderboard & Inventory ) !!
	public	UIWindowType		BtnType;

	public UIManager CS_uiManager;
	
	void Start ()
	{
		if(CS_uiManager	== null){	CS_uiManager	= GameObject.FindWithTag("UIManager").GetComponent<UIManager>();}
	}

	void OnClick ()
	{
		if (BtnType == UIWindowType.Btn_Portal && Application.loadedLevelName == "Town") { return; } // Town Area Limited!
		
		CS_uiManager.UIWindow_Center (BtnType);
	}
}
