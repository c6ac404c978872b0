using UnityEngine;

public class Title_Story_Skip : MonoBehaviour 
{
	public Title_Story CS_root;

	// page link.
	void OnClick()
	{
		// If no Title_Story is assigned, it is taken from the parent, so this button must sit
		// directly under the story window.
		if (CS_root == null) {
			CS_root = transform.parent.GetComponent<Title_Story>();
		}
		StartCoroutine(CS_root.GoPlay());
	}
}
