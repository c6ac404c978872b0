using UnityEngine;

public class DestroyOnFadeCompletion : MonoBehaviour {
  void FadeCompleted() {
    // Clean up the objects we allocated for the mesh 
    // that is stored in this game object
    MeshFilter mf = GetComponent<MeshFilter>();
    // Destroying the object does not free its mesh, so free it first.
    Mesh originalMesh = mf.sharedMesh;
    DestroyImmediate(originalMesh, true);

    Destroy(gameObject);
  }
}
