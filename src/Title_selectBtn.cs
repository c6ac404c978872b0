using UnityEngine;

public class Title_selectBtn : Root_Common 
{	
	// 버튼 타입
	public TitleBtnName BtnName = TitleBtnName.NewGame;

	public Title_select CS_selectManager;
	public Title_selectSub CS_selectSub;
	
	Transform Trans_this;
	
	#region // 초기 셋팅.
	void Awake()
	{
		Trans_this = transform;
		// Play and Delete buttons sit two levels below their slot and three below Title_select.
		if (BtnName == TitleBtnName.Play || BtnName == TitleBtnName.Delete) 
		{	// 플레이 버튼을 가진 우선 슬롯을 찾아온다.
			if (CS_selectSub == null) {
				CS_selectSub = Trans_this.parent.parent.GetComponent<Title_selectSub>();
			}
			if (CS_selectManager == null) {
				CS_selectManager = Trans_this.parent.parent.parent.GetComponent<Title_select>();
			}
		}
		else 
		{	// 다른 버튼을 가진 경우.
			// Other buttons sit one level below the slot; the select manager may be the parent or
			// the grandparent.
			if (CS_selectSub == null) {
				CS_selectSub = Trans_this.parent.GetComponent<Title_selectSub>();
			}
			if (CS_selectManager == null) {
				CS_selectManager = Trans_this.parent.GetComponent<Title_select>();
			}
			if (CS_selectManager == null) {
				CS_selectManager = Trans_this.parent.parent.GetComponent<Title_select>();
			}
		}
	}
	#endregion
	
	// page link.
	public void OnClick()
	{
		switch (BtnName) 
		{
		case TitleBtnName.NewGame:	// 캐릭터 생성 창을 나오게 한다.
			CS_selectSub.Create_Char();
			break;

		case TitleBtnName.GenerateWindow_Prev:	// 이전 캐릭터로 바꿈.
			CS_selectManager.SelectCreateChar_Customizing(true);
			break;

		case TitleBtnName.GenerateWindow_Next:	// 다음 캐릭터로 바꿈.
			CS_selectManager.SelectCreateChar_Customizing(false);
			break;

		case TitleBtnName.Generate:	// 캐릭터 생성 완료.
			CS_selectManager.CreateCharPlay();
			break;

		case TitleBtnName.GenerateWindow_Exit:	// 캐릭터 생성 취소.
			CS_selectManager.SelectCreateCharWindow(false, 0);
			break;

		case TitleBtnName.Play:	// 게임 시작.
			CS_selectSub.Play_GO();
			break;

		case TitleBtnName.Delete:	// 삭제창을 나오게 한다.
			CS_selectSub.DeleteMenu();
			break;

		case TitleBtnName.Delete_YES:	// 삭제 완료.
			CS_selectManager.DeleteSelect(true);
			break;

		case TitleBtnName.Delete_NO:	// 삭제 취소.
			CS_selectManager.DeletePopUpWindow(false, 0);
			break;
		}
	}
}
