using UnityEngine;

public class Title_select : Root_Common 
{
	public Title_selectSub[] CS_selectSub;	// 해당 슬롯.
	public GameObject GObj_CharWindow;	// 캐릭터 생성 창.
	public GameObject GObj_DeleteWindow;	// 해당 슬롯을 삭제할 지 체크하는 창.
	/// <summary>
	/// Kept within fire..lightning by SelectCreateChar_Customizing, because it indexes
	/// Str_customizingCharName.
	/// </summary>
	public int i_charType;	//캐릭터 타입.
	public UISprite UI_customizingChar;	//캐릭터 이미지.
	public string[] Str_customizingCharName;	// 캐릭터 이미지 이름.

	public PlayerInfo CS_superManager;
	public Title_menu CS_TitleManager;

	/// <summary>
	/// Shared by the create and delete flows; whichever popup opened last decides the slot that is
	/// used.
	/// </summary>
	public int i_curCustomizingCharIndex;	// 선택된 슬롯.

	#region // 초기 셋팅.
	void Awake()
	{
		// 캐릭터 이미지 이름 초기화.
		Str_customizingCharName = new string[3];
		Str_customizingCharName[(int)SkillName.fire] = "wzd_fire";
		Str_customizingCharName[(int)SkillName.ice] = "wzd_ice";
		Str_customizingCharName[(int)SkillName.lightning] = "wzd_lightning";
	}
	void Start()
	{
		if (CS_TitleManager == null) 
		{	// 타이틀 매니저를 가져온다.
			CS_TitleManager = GameObject.FindWithTag("Title_manager").GetComponent<Title_menu>();
		}
	}

	public void InitSetting()
	{// 해당 창의 슬롯들의 구성을 변경한다.
		if (CS_superManager == null) {	// 슈퍼매니저 정보를 가져온다.
			CS_superManager = GameObject.FindWithTag("SuperManager").GetComponent<PlayerInfo>();
		}
		if (GObj_CharWindow.activeSelf) 
		{// 창을 끈다.
			GObj_CharWindow.SetActive(false);
		}
		if (GObj_DeleteWindow.activeSelf) 
		{// 창을 끈다.
			GObj_DeleteWindow.SetActive(false);
		}
		for (int i = 0; i < CS_selectSub.Length; i++) 
		{	// 슬롯들에게 각자의 번호를 알려주며, 각자의 슬롯에 있는 내용들은 초기화 해준다.
			// The slot number is set before Init, because Init reads CharSlot to load that slot's
			// save.
			CS_selectSub[i].CharSlot = i;
			CS_selectSub[i].Init(CS_superManager.IS_SaveFileCheeck(i));
		}
	}

	#endregion

	#region // 버튼 기능
	public void SelectCreateCharWindow(bool is_open, int i_successIndex)
	{
		GObj_CharWindow.SetActive(is_open);	// 캐릭터를 생성하기 위한 창을 활성화 시킨다.
		if (is_open) {	// 캐릭터를 생성할 슬롯이 선택되었을 경우, 저장.
			// The slot is stored only when opening; closing passes 0, and that value is ignored.
			i_curCustomizingCharIndex = i_successIndex;
		}
	}

	public void CreateCharPlay()
	{
		CS_superManager.SelectPlayerNumber = i_curCustomizingCharIndex;	// 슈퍼매니저에 선택한 슬롯을 저장.
		CS_superManager.newCharSave(i_charType);	// 또한 생성할 캐릭터의 타입을 슈퍼매니저에게 알려준다.
		CS_TitleManager.Btn_WindowCenter((int)TitleMenuName.StoryPage, i_curCustomizingCharIndex);	// 캐릭터 생성이 완료되면, 캐릭터 스토리 창으로 넘어간다.
	}

	public void SelectCreateChar_Customizing(bool is_prev)
	{
		if (is_prev) {	// 이전 버튼을 누르면 캐릭터의 타입이 구 버전을 따라간다.
			i_charType--;
		}
		else {	// 다음 버튼을 누르면 캐릭터의 타입이 신 버전을 따라간다.
			i_charType++;
		}
		
		// Wraps around both ways, e.g. fire minus one becomes lightning and lightning plus one
		// becomes fire.
		if (i_charType < 0) {	//만약 타입이 미만일 경우 타입의 최대값으로 치환해준다.
			i_charType = (int)SkillName.lightning;
		}
		else if (i_charType > (int)SkillName.lightning) {	//만약 타입이 최대 수치보다 클 경우 타입의 최소값으로 치환해준다.
			i_charType = (int)SkillName.fire;
		}
		
		UI_customizingChar.spriteName = Str_customizingCharName[i_charType];	// 캐릭터의 이미지를 바꿔준다.
	}

	public void DeletePopUpWindow(bool is_open, int i_index)
	{
		GObj_DeleteWindow.SetActive(is_open);	// 삭제 체크창을 활성화 시킨다.

		if (is_open) {	// 삭제 팝업창이 활성화 될 경우, 삭제할 슬롯의 번호를 저장.
			i_curCustomizingCharIndex = i_index;
		}
	}

	public void DeleteSelect(bool is_yes)
	{
		// Deletes the slot stored by the last DeletePopUpWindow(true, ...) call.
		CS_superManager.Delete_PlayerInfo(i_curCustomizingCharIndex);	// 저장된 캐릭터를 비운다.
		DeletePopUpWindow(false, 0);	// 팝업창을 끄준다.
		// Rebuilds every slot, so the emptied slot shows its new-game panel again.
		InitSetting();	// 슬롯의 변경사항을 적용시켜준다.
	}
	#endregion

	public enum selectMenuName
	{
		newGame, CreateChar, Play
	}
}
