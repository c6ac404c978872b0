/*
 * Destroys its game object waitTime seconds after Start runs.
 */
using UnityEngine;
using System.Collections;

public class DestroyAfterTime : MonoBehaviour {
  public float waitTime;

  IEnumerator Start() {
    yield return new WaitForSeconds(waitTime);
    Destroy(gameObject);
  }
}
