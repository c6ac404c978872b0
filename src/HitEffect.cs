using UnityEngine;
using System.Collections;

/// <summary>
/// The flash where a skill hits an enemy (SpawnList.Hit_Fire, pooled by SpawnManager). Order plays
/// it at the enemy, facing back toward the skill, and hands it back to the pool once it has played.
/// </summary>
public class HitEffect : Root_Common
{
    public float f_playTime = 1f;   //이펙트가 보이는 시간

    Transform Trans_this;
    SpawnManager CS_spawnManager;
    ParticleSystem PSystem_this;

    void Awake()
    {
        Trans_this = transform;

        if (CS_spawnManager == null)
            CS_spawnManager = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
        if (PSystem_this == null)
            PSystem_this = GetComponent<ParticleSystem>();
    }

    public void Order(Vector3 Vec3_pos, float f_angle)
    {
        Trans_this.position = Vec3_pos;
        Trans_this.eulerAngles = Vector3.up * f_angle;

        PSystem_this.Play();
        StartCoroutine(Play_Effect());
    }

    IEnumerator Play_Effect()
    {
        yield return new WaitForSeconds(f_playTime);

        CS_spawnManager.RestItem(SpawnList.Hit_Fire, gameObject);
    }
}
