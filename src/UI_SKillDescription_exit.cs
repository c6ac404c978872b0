/*
 * Closes the skill description on click by setting the UI manager's Description flag to false, the
 * manager being found by tag in Awake.
 */
using UnityEngine;

public class UI_SKillDescription_exit : MonoBehaviour
{	// Skill description close button.

	UIManager CS_uiManager;
	
	void Awake ()
	{
		if (CS_uiManager == null) {	CS_uiManager = GameObject.FindWithTag ("UIManager").GetComponent<UIManager> (); }
	}
	
	void OnClick ()
	{
		CS_uiManager.Description = false;
	}
}
