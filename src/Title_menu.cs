using UnityEngine;

public class Title_menu : Root_Common 
{
	public UISprite UI_BG;	// 배경 이미지.
	public GameObject[] GObj_menu;	// 각각의 창.
	public PlayerInfo CS_superManager;

	public string[] Str_BGName;	// 배경 이미지 이름.

	#region // 초기 셋팅.
	void Start()
	{
		if (CS_superManager == null) {	// 슈퍼매니저를 찾아온다.
			CS_superManager = GameObject.FindWithTag("SuperManager").GetComponent<PlayerInfo>();
		}

		// 배경 이미지를 제어하기 위한 이름 초기화.
		Str_BGName = new string[3];
		// Indices follow TitleMenuName, and only its first three values (main, select, story) have
		// a background.
		Str_BGName[(int)TitleMenuName.MainPage] = "TitleMain";
		Str_BGName[(int)TitleMenuName.SelectPage] = "select_BG";
		Str_BGName[(int)TitleMenuName.StoryPage] = "story_cut_BG";

		Btn_WindowCenter((int)TitleMenuName.MainPage, 0);
	}
	#endregion

	public void GamePlay(int i_selectIndex)
	{
		CS_superManager.SelectPlayerNumber = i_selectIndex;
		
		// 로딩창
		GObj_menu[(int)TitleMenuName.LoadingPage].GetComponent<LoadingPage>().Order_Loading();
		
		// 모든 기존 창을 끈다.
		for (int i = 0; i < Str_BGName.Length; i++) 
		{	// 메인을 끄고, 셀렉트와 스토리 창을 끈다.
			GObj_menu[i].SetActive(false);
		}
	}

	#region // 버튼 기능

	// 버튼 클릭하여 다른 창으로 넘어가는 기능.
	public void Btn_WindowCenter(int i_index, int i_charWindowIndex)
	{
		// 배경 이미지를 설정한다.
		UI_BG.spriteName = Str_BGName[i_index];
		// i_index must be below 3, since Str_BGName has only three entries.
		GObj_menu[i_index].SetActive(true);
		
		// 기존 플레이와 스토리 창을 끈다.
		for (int i = 0; i < (int)TitleMenuName.LoadingPage; i++) 
		{	// 메인을 끄고, 셀렉트와 스토리 창을 끈다.
			// Windows below LoadingPage other than the chosen one are hidden, so exactly one title
			// window shows.
			if (i != i_index) {	// 선택한 창을 제외하고 모든 창을 끈다.
				GObj_menu[i].SetActive(false);
			}
		}

		switch (i_index) 
		{	// 선택한 창별로 맞는 기능을 하기 위함.
		case (int)TitleMenuName.MainPage:
			break;

		case (int)TitleMenuName.SelectPage:	// 플레이 창을 선택했다면, 창을 초기화 시켜준다.
			SelectWindow_Init();
			break;

		case (int)TitleMenuName.StoryPage:	// 스토리 창을 선택했다면, 창을 초기화 시켜준다.
			StoryWindow_Init(i_charWindowIndex);
			break;
			
		default:
			Debug.Log(" not Page Error ");
			break;
		}

	}
	
	void SelectWindow_Init()
	{// 초기화를 통해, 전체적인 플레이 창을 꾸며준다.
		GObj_menu[(int)TitleMenuName.SelectPage].GetComponent<Title_select>().InitSetting();
	}

	void StoryWindow_Init(int i_charWindowIndex)
	{// 스토리 창을 초기화 해준다.
		GObj_menu[(int)TitleMenuName.StoryPage].GetComponent<Title_Story>().Init(i_charWindowIndex);
	}
	#endregion
}
