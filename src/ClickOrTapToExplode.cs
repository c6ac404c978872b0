using UnityEngine;

/// This is to make it easy to trigger our explosion when
/// the user clicks or taps on our cube.

[RequireComponent (typeof (Collider))]
public class ClickOrTapToExplode : MonoBehaviour {
  void Update() {
    Collider myCollider = GetComponent<Collider>();

    foreach ( Touch t in Input.touches ) {
      // Only process the touch events that just began.
      if ( t.phase != TouchPhase.Began ) {
        continue;
      }

      // Try to see if a ray from that touch position hit our collider.
      RaycastHit hitInfo;
      // Only the nearest hit counts, so anything in front of the cube blocks the tap.
      if (! Physics.Raycast(Camera.main.ScreenPointToRay(t.position), out hitInfo) ) {
        // Did not find a hit, ignore this touch event.
        continue;
      }

      if ( hitInfo.collider != myCollider ) {
        // Hit somewhere else, ignore this touch event.
        continue;
      }

      // Our collider was found in the hit info, 
      // Start the explosion!
      StartExplosion();
      // Stop at the first matching touch; Destroy is deferred to frame end, so further touches
      // could explode again.
      break;
    }
  }

  void StartExplosion() {
    // Sends "Explode" message to any MonoBehaviour with 
    // such a function in our children game objects.
    // These should only be our MeshExplode objects.
    BroadcastMessage("Explode");

    // Our job is now done, we can remove ourselves from 
    // the scene graph to avoid processing more user events
    Destroy(gameObject);
  }
}
