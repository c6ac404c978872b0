/*
 * Runs a three-panel buff window paid for with the UIManager's ad-view count. List shows the
 * choices, Select shows the picked buff, and Result shows for about one second when the count is
 * too low. ADBuffBtn calls SelectBuffMenu and then SelectBuff_Result, and curSelectBuffMenu
 * carries the choice between those two calls. Five one-time rewards are applied here, and the
 * other buffs are passed to UseBuffManager.
 */
using UnityEngine;
using System.Collections;

public class ADBuffManager : Root_Common 
{
	public GameObject[] GObj_Menus;	
	public UISprite UI_selectMenu;
	public BuffList curSelectBuffMenu;

	public UseBuffManager CS_useBuffManager;
	private UIManager CS_uiManager;

	private string[] Str_buffName;

	#region // 초기 셋팅.
	void Awake()
	{
		// Each entry is indexed by its BuffList value, so those values must stay below 15. Btn_Yes
		// and Btn_No are given no name.
		Str_buffName = new string[15];

		Str_buffName[(int)BuffList.Gold25] = "txt_gold_25";
		Str_buffName[(int)BuffList.Exp25] = "txt_exp_25";
		Str_buffName[(int)BuffList.Life25] = "txt_life_25";
		Str_buffName[(int)BuffList.Mana25] = "txt_mana_25";
		Str_buffName[(int)BuffList.Rush10] = "txt_rush_10";

		Str_buffName[(int)BuffList.Gold100] = "txt_gold_100";
		Str_buffName[(int)BuffList.Exp100] = "txt_exp_100";
		Str_buffName[(int)BuffList.Life100] = "txt_life_100";
		Str_buffName[(int)BuffList.Mana100] = "txt_mana_100";
		Str_buffName[(int)BuffList.Rush25] = "txt_rush_25";

		Str_buffName[(int)BuffList.Jewel1] = "txt_ad_to_jewel";
		Str_buffName[(int)BuffList.HPPotion3] = "txt_ad_to_3life";
		Str_buffName[(int)BuffList.MPPotion3] = "txt_ad_to_3mana";
		Str_buffName[(int)BuffList.GetGold5000] = "txt_ad_to_5000g";
		Str_buffName[(int)BuffList.SkillPoint1] = "txt_ad_to_skill";
	}

	void OnEnable()
	{
		if (CS_uiManager == null) 
		{	// UIMaanger를 가져온다.
			CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
		}

		// Every enable resets the window to the List panel, even if it was closed while a choice
		// was open.
		GObj_Menus[(int)BUffMenu.List].SetActive(true);
		GObj_Menus[(int)BUffMenu.Select].SetActive(false);
		GObj_Menus[(int)BUffMenu.Result].SetActive(false);
	}
	#endregion

	#region // 버튼 기능.
	public void SelectBuffMenu(BuffList _type)
	{
		GObj_Menus[(int)BUffMenu.List].SetActive(false);
		GObj_Menus[(int)BUffMenu.Select].SetActive(true);
		curSelectBuffMenu = _type;
		// The same text key is later passed to Order as the buff's name.
		UI_selectMenu.spriteName = Str_buffName[(int)_type];
	}

	public void SelectBuff_Result(BuffList _type)
	{
		if (_type == BuffList.Btn_Yes) 
		{
			// With an ad-view count of 5, choosing Exp100 costs 3 and leaves 2. With a count of 2,
			// the purchase fails and the Result panel shows.
			int i_cost = BuffCost(curSelectBuffMenu);
			if (CS_uiManager.CharAbillity_ADViewCount >= i_cost) {
				CS_uiManager.CharAbillity_ADViewCount -= i_cost;
				GObj_Menus[(int)BUffMenu.Select].SetActive(false);
				GObj_Menus[(int)BUffMenu.List].SetActive(true);

				// These five are one-time rewards applied at once by NotBuffADEffect. Every other
				// buff is ordered by BuffList value and name key.
				if (curSelectBuffMenu == BuffList.Jewel1||curSelectBuffMenu == BuffList.HPPotion3||curSelectBuffMenu == BuffList.MPPotion3||curSelectBuffMenu == BuffList.GetGold5000 || curSelectBuffMenu == BuffList.SkillPoint1) 
				{
					NotBuffADEffect(curSelectBuffMenu);
				} 
				else {
					// When this is unset, the cost has already been taken and no buff is ordered.
					if(CS_useBuffManager != null)
					{
						CS_useBuffManager.Order(curSelectBuffMenu, Str_buffName[(int)curSelectBuffMenu]);
					}
				}
			}
			else {
				GObj_Menus[(int)BUffMenu.Select].SetActive(false);
				// Select closes now, and the coroutine shows Result and then returns to List.
				StartCoroutine(SelectBuff_ResultAction());
			}
		}
		else {
			GObj_Menus[(int)BUffMenu.Select].SetActive(false);
			GObj_Menus[(int)BUffMenu.List].SetActive(true);
		}
	}

	IEnumerator SelectBuff_ResultAction()
	{
		GObj_Menus[(int)BUffMenu.Result].SetActive(true);
		float _f_time = 1;
		while(true)
		{
			// Frame time is subtracted before each yield, so the panel stays up for roughly one
			// second of frames.
			_f_time -= Time.deltaTime;
			yield return null;
			if (_f_time <= 0) {
				break;
			}
		}
		GObj_Menus[(int)BUffMenu.Result].SetActive(false);
		GObj_Menus[(int)BUffMenu.List].SetActive(true);
	}

	int BuffCost(BuffList _type)
	{
		// i_adViewCount is not used in working out the cost.
		int i_adViewCount = CS_uiManager.CharAbillity_ADViewCount;

		// The *25 buffs and Rush10 cost 1, the *100 buffs, Rush25, jewel and potions cost 3, 5000
		// gold costs 10, and a skill point costs 20. Any other value falls through to 1.
		switch (_type) 
		{
		case BuffList.Gold25:
		case BuffList.Exp25:
		case BuffList.Life25:
		case BuffList.Mana25:
		case BuffList.Rush10:
			return 1;

		case BuffList.Gold100:
		case BuffList.Exp100:
		case BuffList.Life100:
		case BuffList.Mana100:
		case BuffList.Rush25:
		case BuffList.Jewel1:
		case BuffList.HPPotion3:
		case BuffList.MPPotion3:
			return 3;

		case BuffList.GetGold5000:
			return 10;

		case BuffList.SkillPoint1:
			return 20;
		}

		return 1;
	}

	void NotBuffADEffect(BuffList _type)
	{
		switch (_type) {
		case BuffList.Jewel1:
			// The jewel count is changed through the UIManager type rather than the instance, then
			// Jewel_View refreshes the display.
			UIManager.CharAbillity_Jewel ++;
			CS_uiManager.Jewel_View();
			break;
		case BuffList.HPPotion3:			
			CS_uiManager.PotionCenter(true, UIUpdateType.HP, 5);			
			break;
		case BuffList.MPPotion3:
			CS_uiManager.PotionCenter(true, UIUpdateType.MP, 5);			
			break;
		case BuffList.GetGold5000:
			CS_uiManager.CharAbility_Gold += 5000;
			break;
		case BuffList.SkillPoint1:
			CS_uiManager.IS_NewSkillPointEffect = true;
			CS_uiManager.CharSkillPoint ++;
			break;
		}
	}

	/// <summary>
	/// These values index GObj_Menus, so that array must be ordered List, Select, Result.
	/// </summary>
	public enum BUffMenu
	{
		List, Select, Result
	}
	#endregion
}
