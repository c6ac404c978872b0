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
		// Only the first click while the story runs plays; GoPlay ends the story at once.
		if (CS_root.is_story) {
			StartCoroutine(CS_root.GoPlay());
		}
	}
}
