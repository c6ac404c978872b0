using UnityEngine;
using System.Collections;

// Affterimage UI is coming from this. aka the damage UI!
public class ViewDamageCenter : Root_Common
{
	UILabel UI_label;
	
	Transform Trans_this;
	
	UIManager	CS_uiManager;
	
	Color Color_alphaZero;

	/*	personal styles	*/

	int					i_damageType_NormalPercent;
	
	int					i_damageType_CriticalPercent;
	
	float				f_damageVirtualPercent;
	/*	damage amount	*/
	/*	personal styles	*/
	
	void Awake ()
	{
		Trans_this					= transform;

		if(CS_uiManager == null){ CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();}
		
		if(UI_label == null){ UI_label = GetComponent<UILabel>(); } // Damage UI text

		Color_alphaZero				= new Color(1f, 1f, 1f, 0f);

		/*	personal styles	*/
		i_damageType_NormalPercent	= 50; // 50%
		
		i_damageType_CriticalPercent= 10; // 10%
		
		f_damageVirtualPercent		= 0.25f; // 25%
		/*	personal styles	*/


	}

	public void Order (float f_damage)	// 공격력 계산식에서 몬스터의 대미지데이터를 받아오기
	{	// From the damage monster's UIwindow.
		Trans_this.localScale		= Vector3.one;

		// The roll spans the normal plus critical weights (50 + 10 = 60). A result above 50 counts
		// as critical.
		int i_rand					= iRand(i_damageType_NormalPercent + i_damageType_CriticalPercent);

		bool is_critical			= false;
		
		if(i_rand > i_damageType_NormalPercent) { is_critical 	= true; }
		
		DamageType (is_critical, f_damage);
		
		StartCoroutine (ViewDamageAnimation ());
	}

	float DamageType (float f_damage)
	{	// input type --> damage range.
		
		// Spread of ±25%: an input of 40 gives a value between 30 and 50.
		float f_damageMin		= f_damage - f_damage * f_damageVirtualPercent; // -25%
		float f_damageMax		= f_damage + f_damage * f_damageVirtualPercent; // +25%

		return fRand(f_damageMin, f_damageMax);
	}

	void DamageType (bool is_critical, float f_damage)
	{	// Step [ 2 ] // After add hero atk values // CRITICAL or NORMAL
		
		// The input is scaled by 10 before the spread. So 4 gives 30 to 50, and a critical gives
		// 45 to 75. The label shows the result rounded.
		float f_damageNormal	= DamageType(f_damage * 10); // apply 10x
		
		if(is_critical){ f_damageNormal	*= 1.5f; // critical rate = 150%
			
			UI_label.transform.localScale	= Vector3.one * 2; // label enlargement x2
			
			UI_label.color			= Color.red;
		}else{
			
			UI_label.transform.localScale	= Vector3.one * 1; // label enlargement x1
			
			UI_label.color		= Color.white;
		}
		
		UI_label.text 			= Mathf.RoundToInt(f_damageNormal).ToString();
	}

	IEnumerator ViewDamageAnimation ()
	{
		// The colour is read after DamageType, so the fade starts from red or white and reaches
		// full transparency after about one second.
		Color color				= UI_label.color;

		float f_time			= 0;

		while (f_time <= 1) 
		{
			UI_label.color		= Color.Lerp(color, Color_alphaZero, f_time);
			
			f_time				+= Time.deltaTime;
			
			Trans_this.localPosition	+= Y(f_time);
			
			yield return null;
		}
		
		// Hands the label back to UIManager once it has faded.
		CS_uiManager.SkillDamageView_Rest(Trans_this.gameObject);
		
		yield return null;
	}
}
