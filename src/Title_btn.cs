/*
 * Title-screen button: GameStart opens the slot select page through Title_menu, and any other type
 * only logs its name.
 */
using UnityEngine;

public class Title_btn : Root_Common 
{	
	// 버튼 타입
	public TitleBtnName this_btn;

	public Title_menu CS_TitleManager;
	
	#region // Init Setting
	
	void Awake()
	{
		if (CS_TitleManager == null) 
		{	// 타이틀 매니저를 받아온다.
			// Found by tag in Awake, so the tagged Title_menu must already be in the scene when
			// this button wakes.
			CS_TitleManager = GameObject.FindWithTag("Title_manager").GetComponent<Title_menu>();
		}
	}
	#endregion
	
	// page link.
	void OnClick()
	{
		switch (this_btn) {
		case TitleBtnName.GameStart:
			CS_TitleManager.Btn_WindowCenter((int)TitleMenuName.SelectPage, 0);
			break;
		default:
			Debug.Log(this_btn.ToString());
			break;
		}
	}
}
