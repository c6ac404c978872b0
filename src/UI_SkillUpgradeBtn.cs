/*
 * Spends a skill point on its inspector-set skill type when clicked, but only while the UI manager
 * reports a nonzero skill point count, and logs the upgrade.
 */
using UnityEngine;

public class UI_SkillUpgradeBtn : Root_Common
{	// Skill UpGrade BTN
	
	public UISkillType		SkillType;
	
	UIManager CS_uiManager;
	
	void Awake ()
	{
		if (CS_uiManager == null) {	CS_uiManager = GameObject.FindWithTag ("UIManager").GetComponent<UIManager> (); }
	}
	
	void OnClick ()
	{
		if (CS_uiManager.CharSkillPoint != 0) { CS_uiManager.SkillUpgrade (SkillType); Debug.Log("UpGrade : " + SkillType.ToString()); }
	}
}
