/*
 * Fills the character status window with a portrait and eleven text labels. On enable it hands its
 * own GameObject to the UIManager. StateWindow_Setting writes the sprite and labels from the
 * values passed to it. Awake caches the GameObject before OnEnable runs, so the handle is set
 * before it is passed on.
 */
using UnityEngine;

public class Char_StatesView : Root_Common
{
	UIManager CS_uiManager;

	public UILabel[] Label_info;
	public UISprite UI_charImage;

	GameObject GObj_this;

	void Awake()
	{
		GObj_this = this.gameObject;
		if (CS_uiManager == null)
			CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
	}

	void OnEnable()
	{
		if (CS_uiManager == null)
			CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();


		CS_uiManager.CharStateWindowView(GObj_this);
	}

	/// <summary>
	/// Expects Label_info to hold at least 11 labels, indexed 0 to 10 as the trailing comments
	/// list. A charType outside the three cases leaves the sprite name empty.
	/// </summary>
	public void StateWindow_Setting(UISkillType charType, int LV, float f_Exp, float f_ExpMax, float f_curHP, float f_curMP, int i_curGold, int i_curJewel, float f_skillDamage, float f_hp_recovery, float f_mp_recovery, float f_resistance, int i_death)
	{
		string Str_spriteName = string.Empty;

		switch (charType)
		{
			case UISkillType.Skill_Fire:
				Str_spriteName = "wizard_red".ToString();
				break;
			case UISkillType.Skill_Ice:
				Str_spriteName = "wizard_blue".ToString();
			    break;
			case UISkillType.Skill_Lighting:
				Str_spriteName = "wizard_yelloew".ToString();
			    break;
		}

		UI_charImage.spriteName = Str_spriteName;
		Label_info[0].text =	LV.ToString();											// 현재 레벨
		// Experience shows as a rounded pair, e.g. 120.4 and 300 give "120 / 300".
		Label_info[1].text =	Mathf.RoundToInt(f_Exp) + " / " + Mathf.RoundToInt(f_ExpMax); // 현재 경험치
		Label_info[2].text =	Mathf.RoundToInt(f_curHP).ToString();					// 현재 hp
		Label_info[3].text =	Mathf.RoundToInt(f_curMP).ToString();					// 현재 mp
		Label_info[4].text =	i_curGold.ToString();									// 현재 보유 골드
		Label_info[5].text =	i_curJewel.ToString();									// 현재 보유 보석
		Label_info[6].text =	Mathf.RoundToInt(f_skillDamage).ToString();				// 스킬 데미지 증가량 (%)
		// Recovery values are scaled by 1000 and resistance by 100 before rounding, e.g. a
		// recovery of 0.0123 shows as 12 and a resistance of 0.15 as 15.
		Label_info[7].text =	Mathf.RoundToInt(f_hp_recovery * 1000f).ToString();			// hp회복속도 증가량 (%)
		Label_info[8].text =	Mathf.RoundToInt(f_mp_recovery * 1000f).ToString();			// mp회복속도 증가량 (%)
		Label_info[9].text =	Mathf.RoundToInt(f_resistance * 100f).ToString();		// 저항 증가량 (%)
		Label_info[10].text =	i_death.ToString();										// 캐릭터가 죽은 횟수
	}
}
