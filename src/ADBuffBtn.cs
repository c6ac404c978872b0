/*
 * Click handler for one buff-menu button. It plays the click sound, then passes its Type to
 * ADBuffManager, either as a yes/no answer or as a buff choice from the list.
 */
using UnityEngine;

public class ADBuffBtn : Root_Common 
{	
	// 버튼 타입
	public BuffList Type = BuffList.Exp100;	

	public ADBuffManager CS_adBuffManager;
	private SoundManger CS_soundManager;
	
	// page link.
	void OnClick()
	{
		if (CS_soundManager == null) {
			CS_soundManager = GameObject.FindWithTag("SoundCenter").GetComponent<SoundManger>();
		}
		CS_soundManager.SoundCenter(AudioStateType.Effect_BtnClick);

		switch (Type) 
		{
		case BuffList.Btn_Yes:
		case BuffList.Btn_No:
			if (CS_adBuffManager == null) {
				// Yes and No buttons look for the manager two parents up, while list buttons look
				// three parents up, so a button moved in the hierarchy loses its manager.
				CS_adBuffManager = transform.parent.parent.GetComponent<ADBuffManager>();
			}
			CS_adBuffManager.SelectBuff_Result(Type);
			break;

		default:
			if (CS_adBuffManager == null) {
				CS_adBuffManager = transform.parent.parent.parent.GetComponent<ADBuffManager>();		
			}
			CS_adBuffManager.SelectBuffMenu(Type);
			break;
		}
	}
}
