using UnityEngine;
using System.Collections;

/// <summary>
/// One slot of the skill tree window (UIManager.SkillTree). Slots 0-6 are the element's skills in
/// UISkillType order, 7-13 the passives. The slot object is the skill's icon: tapping it shows the
/// description and, for a learned base skill, makes it the right stick's attack.
/// </summary>
public class SkillBook : Root_Common
{
	public UISprite				UI_name;		// Skill name.
	public UILabel				UI_level;		// Skill level.
	public UI_SkillUpgradeBtn	CS_upgradeBtn;	// Shown while there are points to spend.
	public GameObject			GObj_baseSelect;	// Mark on the base skill in use (slots 0 and 2).

	UISkillType	SkillType;	// Set by Skill_Init / SkillSetting.
	UISprite	UI_icon;
	UIManager	CS_uiManager;

	int			i_level;

	Color		Color_learn	= new Color(1.0f, 1.0f, 1.0f, 1f);
	Color		Color_lock	= new Color(0.45f, 0.45f, 0.45f, 1f);

	// UIManager.SkillTreeSetting's "sub skill button" numbers for fire, ice, lightning.
	static readonly int[] i_buttonNumbers = { 2, 3, 1 };

	static readonly string[] Str_skillNames =
	{
		nameof (SkillName.FireBall),	nameof (SkillName.FireInferno),		nameof (SkillName.FireWall),
		nameof (SkillName.FireRingOfFire),	nameof (SkillName.FireMeteor),
		nameof (SkillName.IceBall),		nameof (SkillName.IceFrost),		nameof (SkillName.IceFreezing),
		nameof (SkillName.IceBlast),	nameof (SkillName.IceBlizzard),
		nameof (SkillName.Lightning),	nameof (SkillName.LightningArrow),	nameof (SkillName.LightningConfuse),
		nameof (SkillName.LightningNova),	nameof (SkillName.LightningThunderstorm)
	};

	void Awake ()
	{
		if (CS_uiManager == null) {	CS_uiManager = GameObject.FindWithTag ("UIManager").GetComponent<UIManager> (); }
	}

	void OnEnable ()
	{
		// Opening the window shows the upgrade button when points were gained since the last check.
		if (CS_upgradeBtn != null) { SkillUpgradeBtn = CS_uiManager.CharSkillPoint > 0; }
	}

	/// <summary>
	/// Puts the slot back to unlearned for the element (or Passive_fastcast with the passive index).
	/// </summary>
	public void Skill_Init (UISkillType _element, int i_slot)
	{
		SkillUpgradeLVView (0);
		SkillSetting (_element, i_slot);
		BaseSkillEnable (false);
	}

	/// <summary>
	/// Shows the slot's icon and name for the element; unlearned skills are greyed.
	/// </summary>
	public void SkillSetting (UISkillType _element, int i_slot)
	{
		if (UI_icon == null) { UI_icon = GetComponent<UISprite> (); }

		if (_element == UISkillType.Passive_fastcast)	{ SkillType = UISkillType.Passive_healthup + i_slot; }
		else											{ SkillType = (UISkillType)i_slot; }

		if (CS_upgradeBtn != null) { CS_upgradeBtn.SkillType = SkillType; }

		string Str_skillName = SkillSpriteName (_element);

		// Skill 1-3 use the HUD skill button icons; the others are named after the skill.
		if (SkillType >= UISkillType.Skill_1 && SkillType <= UISkillType.Skill_3)
			UI_icon.spriteName = "sub skill button" + i_buttonNumbers[ElementIndex (_element)] + "_" + (SkillType - UISkillType.Skill_1 + 1);
		else
			UI_icon.spriteName = Str_skillName;

		UI_name.spriteName = Str_skillName + "_txt";

		UI_icon.color = SkillLearn ? Color_learn : Color_lock;
	}

	public void SkillUpgradeLVView (int i_lv)
	{
		i_level = i_lv;
		UI_level.text = i_level.ToString ();
	}

	public bool SkillUpgradeBtn
	{
		set { CS_upgradeBtn.gameObject.SetActive (value); }
	}

	public bool SkillLearn
	{
		get { return i_level > 0; }
	}

	public void BaseSkillEnable (bool is_state)
	{
		if (GObj_baseSelect != null) { GObj_baseSelect.SetActive (is_state); }
	}

	void OnClick ()
	{
		CS_uiManager.SkillDescription (SkillType, transform);

		if ((SkillType == UISkillType.BaseSkill_1 || SkillType == UISkillType.BaseSkill_2) && SkillLearn)
			CS_uiManager.BaseSkillSelect (SkillType);
	}

	string SkillSpriteName (UISkillType _element)
	{
		// Five skills per element (base 1, base 2, skill 1-3) in fire, ice, lightning order, as
		// SkillName lists them. Looked up by name: SkillName's fire/ice/lightning share 0-2.
		int i_index = -1;
		switch (SkillType)
		{
		case UISkillType.BaseSkill_1:	i_index = 0; break;
		case UISkillType.BaseSkill_2:	i_index = 1; break;
		case UISkillType.Skill_1:		i_index = 2; break;
		case UISkillType.Skill_2:		i_index = 3; break;
		case UISkillType.Skill_3:		i_index = 4; break;
		}

		if (i_index < 0) { return SkillType.ToString (); }

		return Str_skillNames[ElementIndex (_element) * 5 + i_index];
	}

	int ElementIndex (UISkillType _element)
	{
		// Fire 0, ice 1, lightning 2; lightning is also UIManager's default element.
		switch (_element)
		{
		case UISkillType.Skill_Fire:	return 0;
		case UISkillType.Skill_Ice:		return 1;
		default:						return 2;
		}
	}
}
