/*
 * Logs the name of whatever enters its trigger, hits its collider or is struck by its particles,
 * with prefixes marking collisions and particle hits.
 */
using UnityEngine;

public class test_ParticleCheck : MonoBehaviour {

	// trigger enter
	void OnTriggerEnter (Collider other) // default
	{
		Debug.Log (other.name);
	}

	// collider enter
	void OnCollisionEnter (Collision other)
	{
		Debug.Log ("collision : "+ other.collider.name);
	}

	void OnParticleCollision (GameObject other)
	{
		Debug.Log ("pc : " + other.name);
	}

}
