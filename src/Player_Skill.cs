using UnityEngine;
using System.Collections;

/// <summary>
/// One of the hero's pooled skills, on each prefab of PlayerControl.Trans_skills (SkillName order).
/// Order launches a flying skill, holds a stream at the hero's fire point until Call_Rest, or places
/// an effect for a while; then the object goes back to the hero's pool through
/// PlayerControl.Rest_Skill. Enemies read CurSkillType when its "PlayerSkill" collider or particles
/// hit them.
/// </summary>
public class Player_Skill : Root_Common
{
    public SkillName CurSkillType;  //이 프리팹의 스킬 종류
    public float f_speed = 10f;     //날아가는 스킬의 초당 이동거리
    public float f_lifeTime = 2f;   //날아가는 스킬의 비행시간, 설치 스킬의 유지시간
    public float f_lightningLength = 3f;    // reach of the held lightning's bolt

    Transform Trans_this;
    PlayerControl CS_player;
    SpawnManager CS_spawnManager;
    ParticleSystem PSystem_this;
    bool is_play;

    void Awake()
    {
        Trans_this = transform;

        if (CS_player == null)
            CS_player = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();
        if (CS_spawnManager == null)
            CS_spawnManager = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
        if (PSystem_this == null)
            PSystem_this = GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// f_angle is the world y angle the skill faces. f_size is the particle size of the base balls
    /// (0.4, 0.6 or 0.8 by BaseSkill_1 level); 0 keeps the prefab's own size.
    /// </summary>
    public void Order(float f_angle, float f_size)
    {
        Trans_this.eulerAngles = Vector3.up * f_angle;

        if (f_size > 0f)
            PSystem_this.startSize = f_size;
        PSystem_this.Play();

        is_play = true;

        switch (CurSkillType)
        {
            case SkillName.FireBall:
            case SkillName.IceBall:
            case SkillName.LightningArrow:
                StartCoroutine(Move_Skill());
                break;//날아가는 스킬
            case SkillName.FireInferno:
            case SkillName.IceFrost:
            case SkillName.Lightning:
                if (CurSkillType == SkillName.Lightning)
                    StartCoroutine(Lightning_Bolt());
                // Stays parented to the hero until SkillKeep_UseMp calls Call_Rest.
                break;//누르고 있는 스킬
            default:
                StartCoroutine(Keep_Skill());
                break;//설치 스킬
        }
    }

    /// <summary>
    /// Flies forward until its time runs out or a hit clears is_play.
    /// </summary>
    IEnumerator Move_Skill()
    {
        float _f_time = f_lifeTime;

        while (is_play)
        {
            _f_time -= Time.deltaTime;
            Trans_this.Translate(Vector3.forward * f_speed * Time.deltaTime);

            yield return null;

            if (_f_time <= 0f)
                break;
        }

        RestItem();
    }

    IEnumerator Keep_Skill()
    {
        yield return new WaitForSeconds(f_lifeTime);

        RestItem();
    }

    /// <summary>
    /// The held lightning draws its bolt each frame through the main camera's Test_1Sample, with
    /// the strength PlayerControl set there for the skill's level.
    /// </summary>
    IEnumerator Lightning_Bolt()
    {
        Test_1Sample _CS_camLightning = Camera.main.GetComponent<Test_1Sample>();
        while (is_play)
        {
            _CS_camLightning.CallLightning(Trans_this, Trans_this.position, Trans_this.position + Trans_this.forward * f_lightningLength);
            yield return null;
        }
    }

    public void Call_Rest()//누르고 있던 스킬을 끝냄
    {
        RestItem();
    }

    void RestItem()
    {
        is_play = false;

        // A held skill was parented to the hero; it goes back under the pool's parent.
        Trans_this.parent = CS_spawnManager.transform;
        CS_player.Rest_Skill(gameObject, CurSkillType);
    }

    void OnTriggerEnter(Collider other)
    {
        if (is_play && other.CompareTag("Enemy"))
            Hit_Enemy();
    }

    void OnParticleCollision(GameObject other)
    {
        if (is_play && other.CompareTag("Enemy"))
            Hit_Enemy();
    }

    /// <summary>
    /// A flying skill is spent on the first enemy it hits; the others keep going.
    /// </summary>
    void Hit_Enemy()
    {
        switch (CurSkillType)
        {
            case SkillName.FireBall:
            case SkillName.IceBall:
            case SkillName.LightningArrow:
                // Move_Skill sees is_play cleared and returns the skill to the pool.
                is_play = false;
                break;
        }
    }
}
