using UnityEngine;

public class UI_PauseBtn : Root_Common
{	// Character UI PauseBtn.
	public UIPauseType		BtnPuaseType;
	
	UIManager CS_uiManager;
	
	void Awake ()
	{	// case contact Resume int. - need UIManager access.
		
		if (CS_uiManager == null) {
			CS_uiManager = GameObject.FindWithTag ("UIManager").GetComponent<UIManager> ();
		}
	}
	
	/// <summary>
	/// Pause requests are ignored while Check_UsePortal returns true.
	/// </summary>
	void OnClick ()
	{		
		// IF text is resume, not spin teleport!!		
		if (!CS_uiManager.Check_UsePortal ()) {	// default false
			CS_uiManager.PauseCenter (BtnPuaseType);
		}
	}
}
