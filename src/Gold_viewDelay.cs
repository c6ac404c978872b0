/*
 * Pooled gold pile. Order places it and stores its amount. After one second, the amount is added
 * to the character's gold through UIManager and the pile returns to the SpawnManager pool.
 */
using UnityEngine;
using System.Collections;

public class Gold_viewDelay : Root_Common
{
	SpawnManager CS_spawnMaster;
	UIManager CS_uiManager;

	GameObject GObj_this;

	int i_myGold;

	void Start()
	{
		if (CS_spawnMaster == null)
			CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();

		if (CS_uiManager == null)
			CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();

		if (GObj_this == null)
			GObj_this = this.gameObject;
	}

	public void Order(int i_getGold, Vector3 Vec3_pos)
	{
		transform.position = Vec3_pos;
		i_myGold = i_getGold;


		StartCoroutine(Delay());
	}

	IEnumerator Delay()
	{
		// The gold is credited only after this delay, not when the pile appears.
		yield return new WaitForSeconds(1f);

		Rest();
	}

	void Rest()
	{
		if (CS_spawnMaster == null)
			CS_spawnMaster = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
		
		CS_uiManager.Set_CharGold(i_myGold);
		CS_spawnMaster.RestItem(SpawnList.Gold, GObj_this);

	}
}
