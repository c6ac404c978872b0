using UnityEngine;

public class Title_selectSub : Root_Common 
{
	public GameObject[] GObj_Menu;	// 슬롯의 타입.
	public UISprite UI_playChar;	// 캐릭터 스킨.
	public UILabel UI_txtLV;	// 캐릭터 레벨.
	public UILabel UI_txtLastPlayTime;	// 마지막 저장시간.

	public string[] Str_playCharName;

	public PlayerInfo CS_superManager;
	public Title_select CS_selectManager;
	public Title_menu CS_TitleManager;

	public int i_charSlotIndex;	// 해당 슬롯.
	
	/// <summary>
	/// Set by Title_select.InitSetting before Init is called.
	/// </summary>
	public int CharSlot
	{	// 해당 슬롯 변수의 프로퍼티.
		get { return i_charSlotIndex; }
		set { i_charSlotIndex = value; }
	}

	#region // 초기 셋팅.
	void Awake()
	{
		if (CS_selectManager == null) 
		{	// 셀렉트 매니저를 가져온다.
			CS_selectManager = transform.parent.GetComponent<Title_select>();
		}
		if (CS_TitleManager == null) 
		{	// 타이틀 매니저를 가져온다.
			CS_TitleManager = GameObject.FindWithTag("Title_manager").GetComponent<Title_menu>();
		}
		// 사용될 배열 초기화.
		Str_playCharName = new string[3];
		Str_playCharName[(int)SkillName.fire] = "sel_book_fire";
		Str_playCharName[(int)SkillName.ice] = "sel_book_ice";
		Str_playCharName[(int)SkillName.lightning] = "sel_book_lightning";
	}

	void Start()
	{
		if (CS_superManager == null) { // 슈퍼 매니저를 가져온다.
			CS_superManager = GameObject.FindWithTag("SuperManager").GetComponent<PlayerInfo>();
		}
		if (CS_selectManager == null) 
		{	// 셀렉트 매니저를 가져온다.
			CS_selectManager = transform.parent.GetComponent<Title_select>();
		}
		if (CS_TitleManager == null) 
		{	// 타이틀 매니저를 가져온다.
			CS_TitleManager = GameObject.FindWithTag("Title_manager").GetComponent<Title_menu>();
		}
	}
	
	public void Init(bool is_play)
	{
		if (is_play) 
		{	// 반환값이 있을 경우 이미 캐릭터가 존재하므로 정보를 가져온다.
			// Slot details load only when a save exists, so empty slots keep whatever their labels
			// held before.
			Setting_baseInfo();
		}
		
		// Exactly one of the new-game panel and the play panel is shown for the slot.
		GObj_Menu[(int)selectMenuName.newGame].SetActive(!is_play);
		GObj_Menu[(int)selectMenuName.Play].SetActive(is_play);
	}
	#endregion

	#region // 버튼 기능.
	
	public void Create_Char()
	{
		CS_selectManager.SelectCreateCharWindow(true, CharSlot);	// 저장된 캐릭터가 없을 경우 캐릭터 생성 창으로 넘어간다.
	}

	void Setting_baseInfo()
	{
		if (CS_superManager == null) {	// 슈퍼매니저 정보를 가져온다.
			CS_superManager = GameObject.FindWithTag("SuperManager").GetComponent<PlayerInfo>();
		}

		// The saved skill type indexes Str_playCharName, so it must be between 0 and 2.
		UI_playChar.spriteName = Str_playCharName[CS_superManager.Get_RecordPlayerInfo(CharSlot, SM_SaveList.SkillType)]; // 캐릭터의 이미지 처리.
		UI_txtLV.text = CS_superManager.Get_RecordPlayerInfo(CharSlot, SM_SaveList.LV).ToString();  // 캐릭터의 레벨.
		UI_txtLastPlayTime.text = CS_superManager.Get_RecordPlayerInfo_lastPlayTime(CharSlot);  // 캐릭터의 마지막 저장시간.
	}

	public void DeleteMenu()
	{
		CS_selectManager.DeletePopUpWindow(true, CharSlot);	// 삭제 여부 창으로 간다.
	}

	public void Play_GO()
	{// Stage_page 시작 함수. 슈퍼매니저 캐릭터가 자동으로 바뀔 수 있도록 CS_TitleManager에게 정보를 넘겨준다.
		// Passes this slot index on so the SuperManager switches to this character before loading.
		CS_TitleManager.GamePlay(CharSlot);
	}
	#endregion

	public enum selectMenuName
	{
		newGame, Play
	}
}
