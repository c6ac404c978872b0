/*
 * Drives one potion or skill button. Each fixed update greys the sprite when the button is locked,
 * out of potions or short of MP, and a click runs the matching action through the UI manager. A
 * click sets is_used first, and each action clears it on failure, so a blocked use is not repeated
 * and starts no cooldown. After a successful use with a cooldown set through Set_CoolTime, a
 * coroutine refills the sprite from empty to full over that many seconds and then frees the
 * button.
 */
using UnityEngine;
using System.Collections;

public class UIBtn : Root_Common 
{
	public UISprite	UI_subBGImage		= null; // just update type - Skill
	
	public UIBtnType	ThisBtnType;
	
	UISprite UI_this;
	
	UIManager			CS_uiManager;
	
	public float			f_sampleCooldownTime;
	
	Color[]	Color_type;
	
	public	bool			is_used;
	
	bool				is_checkUse;
	
	public int			i_needUsedSkillMP;
	
	bool				is_potion;
	int					i_potionCount;
	
	void Awake ()
	{
		f_sampleCooldownTime	= 0;
		
		is_used					= false;
		
		if(UI_this		== null){ UI_this		= GetComponent<UISprite>();}
		if(CS_uiManager	== null){ CS_uiManager	= GameObject.FindWithTag("UIManager").GetComponent<UIManager>();}

		Color_type				= new Color[2];
		Color_type[0]			= new Color(1.0f, 1.0f, 1.0f, 1f) ;
		Color_type[1]			= new Color(0.45f, 0.45f, 0.45f, 1f) ;
		
		// Potions and the three elemental skill types start usable; every other type starts locked
		// until Set_UsedSkill is set true.
		if(ThisBtnType == UIBtnType.HPPotion || ThisBtnType == UIBtnType.MPPotion ||
		ThisBtnType == UIBtnType.SkillFireType || ThisBtnType == UIBtnType.SkillIceType || ThisBtnType == UIBtnType.SkillLightingType){	Set_UsedSkill	= true; }
		else {	// skill
			Set_UsedSkill		= false; // Default
		}

		is_potion				= false;
		if(ThisBtnType == UIBtnType.HPPotion || ThisBtnType == UIBtnType.MPPotion){	is_potion	= true; } // potion type check
	}
	
	public float Set_CoolTime { set { f_sampleCooldownTime = value; } }

	public bool Set_UsedSkill
	{	// UIBtnCenter - used skill
		get{ return is_checkUse; }
		set
		{
			is_checkUse	= value;
			
			if(is_checkUse)
			{
				// Turning a numbered skill or fever on caches its MP cost, which FixedUpdate
				// compares with current MP to pick the colour.
				if(ThisBtnType == UIBtnType.Skill_no1 || ThisBtnType == UIBtnType.Skill_no2 || ThisBtnType == UIBtnType.Fever)
				{ // Request - MP Value (fever is staff effect Skill)
					i_needUsedSkillMP	= CS_uiManager.RequestMP(ThisBtnType);
				}
			}
		}
	}

	void FixedUpdate ()
	{
		if(!Set_UsedSkill){ UI_this.color	= Color_type[1]; return; } // default Skill type false

		if(is_potion)
		{ // potion type
			if(ThisBtnType == UIBtnType.HPPotion){						i_potionCount	= CS_uiManager.PotionCenter(UIUpdateType.HP);}
			else if(ThisBtnType == UIBtnType.MPPotion){					i_potionCount	= CS_uiManager.PotionCenter(UIUpdateType.MP);}

			if(i_potionCount <= 0){ UI_this.color = Color_type[1]; }
			else{					UI_this.color = Color_type[0]; }
		}else {// skill type
			// A cost of zero leaves the colour as it was, so an unpriced skill is not greyed here.
			if(i_needUsedSkillMP != 0){
				if(CS_uiManager.CharEnergy_MP >= i_needUsedSkillMP)	{	UI_this.color	= Color_type[0]; }
				else												{	UI_this.color	= Color_type[1]; }
			}
		}
	}

	void OnEnable ()
	{
		UI_this.fillAmount				= 1;
		
		is_used 				= false;
	}

	void OnClick ()
	{	// Called from the [ Skill button << Generic >> ]
		if (Set_UsedSkill && !is_used)
		{	// skill true && true
			is_used					= true;
			
			UIBtnCenter(ThisBtnType);
		}
	}

	void UIBtnCenter (UIBtnType _getType)
	{
		switch(_getType)
		{
		case UIBtnType.HPPotion:
			// At full HP the click is cancelled; otherwise the potion call's result decides
			// whether the use counts and a cooldown runs.
			if(CS_uiManager.CharEnergy_HP == CS_uiManager.MaxEnergy(UIUpdateType.HP)){is_used = false;} // cancel
			else{	is_used = CS_uiManager.PotionCenter(UIUpdateType.HP, 200); }
			break;

		case UIBtnType.MPPotion:
			if(CS_uiManager.CharEnergy_MP == CS_uiManager.MaxEnergy(UIUpdateType.MP)){is_used = false;} // cancel
			else{	is_used = CS_uiManager.PotionCenter(UIUpdateType.MP, 200); }
			break;
				
		case UIBtnType.Skill_no1:	case UIBtnType.Skill_no2:	case UIBtnType.Fever:
			{
				bool Chk = CS_uiManager.UseSkill(_getType);
				
				if(!Chk) 
				{	// false
					is_used				= Chk;
				}else{
					i_needUsedSkillMP	= CS_uiManager.RequestMP(_getType); // Reset
				}
			}
			break;
			
		// UIBtnType - FireSkill, IceSkill etc...
		case UIBtnType.SkillFireType:
			// Elemental skill buttons only clear is_used, so they never start a cooldown.
			is_used	= false; // default == true 
			break;
			
		// IceSkill
		case UIBtnType.SkillIceType:
			is_used	= false;
			break;
		
		// LightingSkill
		case UIBtnType.SkillLightingType:
			is_used	= false;
			break;
		}
		
		if(!is_used || f_sampleCooldownTime == 0){ return; } // false || cooltime == 0			
		StartCoroutine (UIBtn_CoolTime(f_sampleCooldownTime));
	}

	IEnumerator UIBtn_CoolTime (float f_coolTime)
	{	// After p_next used && f_coolTime true -> erase UI fillAmount!!
		float _f_time	= 0;
		
		UI_this.fillAmount 	= _f_time;
		
		while (is_used) 
		{ // p_next & is_uesd => true
			UI_this.fillAmount	= Mathf.Lerp(0, 1, _f_time); // 0->1
			
			// Dividing by the cooldown makes the fill reach 1 after that many seconds; a 2 second
			// cooldown at 60 frames a second adds about 0.0083 a frame.
			_f_time += Time.deltaTime / f_coolTime;
			
			yield return null;
			
			// The loop also ends as soon as is_used is cleared elsewhere; either way the fill is
			// set back to full.
			if(_f_time >= 1){ break; }
		}
		
		UI_this.fillAmount		= 1; // erase
		
		is_used					= false;
	}

	/*	o-o-	Skill Changer	o-o-	o-o-	*/
	public void ChangeSkillType (string Str_skillName)
	{
		UI_this.spriteName				= Str_skillName;
		UI_subBGImage.spriteName		= Str_skillName;
	}
}
