/*
 * Reloads the current scene when the on-screen Reload button is clicked or R is pressed.
 */
using UnityEngine;

public class ReloadScene : MonoBehaviour {
  void OnGUI() {
    if ( GUILayout.Button("Reload") ) {
      Reload();
    }
  }

  void Update() {
    if ( Input.GetKeyDown(KeyCode.R) ) {
      Reload();
    }
  }

  void Reload() {
    Application.LoadLevel(Application.loadedLevel);
  }
}
