/*
 * Sends the player to the event dungeon scene when the player enters this NPC's trigger.
 */
using UnityEngine;

public class NPC_EventDungeon : Root_Common
{
	

	PlayerControl CS_player;
	

	void Start()
	{
		if (CS_player == null)
			CS_player = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player_"))
		{
			CS_player.MoveScene(SceneType.EventDungeon, false);
		}
	}
}
