/*
 * Makes its box collider an enabled trigger, then starts the summoner boss through
 * CS_spawnBoss.Order when the player enters.
 */
using UnityEngine;

public class Enemy_Boss_summoner_spawn : MonoBehaviour
{
	public Enemy_Boss_summoner CS_spawnBoss;
	private BoxCollider BoxCollider_this;
	
	void Start () 
	{
		if( BoxCollider_this == null )
			BoxCollider_this = this.transform.GetComponent<BoxCollider>();
		
		if( BoxCollider_this.enabled == false )
			BoxCollider_this.enabled = true;
		
		if( BoxCollider_this.isTrigger == false )
			BoxCollider_this.isTrigger = true;
	}

	void OnTriggerEnter( Collider other ) 
	{
		if( other.CompareTag("Player_") )
		{
			// Disabling the collider first stops later player entries from calling Order again.
			BoxCollider_this.enabled = false;
			
			CS_spawnBoss.Order();
		}
	}
}
