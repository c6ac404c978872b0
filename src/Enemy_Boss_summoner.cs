using UnityEngine;
using System.Collections;

/// <summary>
/// The summoner boss, on the parent of the object tagged "Enemy_BossSummoner" (its minions find it
/// there). It waits until Enemy_Boss_summoner_spawn calls Order, then faces the hero and summons a
/// wave of minions at its summon points every f_summonDelayTime seconds while fewer than
/// i_summonMax of them live. The minions report their deaths through SummonEnemyCount. The boss
/// takes skill hits like the other enemies and keeps the boss HP bar while it lives.
/// </summary>
public class Enemy_Boss_summoner : Root_Common
{
    public SpawnList SpawnType = SpawnList.Enemy_BossSummoner;
    public EnemyClass EClass_Type = EnemyClass.EClass_Easy;
    public ExplosionLimit CS_explosion;

    public Transform[] Trans_summonPoints;
    /// <summary>
    /// Each summon point gets one of these, picked at random.
    /// </summary>
    public SpawnList[] SpawnType_summon;
    public int i_summonMax = 10;
    public float f_summonDelayTime = 10f;
    /// <summary>
    /// Height above the boss's feet at which the boss HP bar is shown.
    /// </summary>
    public float f_HPBarHeight = 2.5f;

    /// <summary>
    /// The minions alive now.
    /// </summary>
    public int i_summonEnemyCount;
    public bool is_search = false;

    UIManager CS_uiManager;
    SpawnManager CS_spawnManager;
    PlayerControl CS_player;
    SoundManger CS_soundMaster;
    Transform Trans_this;
    Transform Trans_player;
    BoxCollider Collider_this;

    GameObject[] GObj_effect;
    int i_enemyHPMax;
    float f_enemyHP;
    bool[] is_secDamage;

    void Awake()
    {
        CS_uiManager        = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        CS_spawnManager     = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
        CS_player           = GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();
        CS_soundMaster      = GameObject.FindWithTag("SoundCenter").GetComponent<SoundManger>();
        Trans_player        = CS_player.transform;

        Trans_this          = transform;
        Collider_this       = GetComponent<BoxCollider>();
        // Skills pass through the boss until the fight starts.
        Collider_this.enabled = false;

        GObj_effect         = new GameObject[Trans_summonPoints.Length];
        is_secDamage        = new bool[2];
        i_summonEnemyCount  = 0;
    }

    public void Order()
    {
        f_enemyHP = i_enemyHPMax    = CS_uiManager.EnemyMaxHP(SpawnType, EClass_Type);
        is_secDamage[0]             = false;
        is_secDamage[1]             = false;
        Collider_this.enabled       = true;

        is_search = true;
        // Faces the hero before the first wave, so its spawn effects stand where its minions come.
        Trans_this.LookAt(XZ(Trans_player.position) + Y(Trans_this.position.y));
        CS_uiManager.BossHPBarCenter(true);
        StartCoroutine(Summon());
    }

    void Update()
    {
        if (is_search)
        {
            Trans_this.LookAt(XZ(Trans_player.position) + Y(Trans_this.position.y));
            CS_uiManager.BossHPBarCenter(Trans_this.position + Y(f_HPBarHeight));
        }
    }

    /// <summary>
    /// Counts down on frame time and stops early when the boss dies.
    /// </summary>
    IEnumerator WaitForSecends_Delay(float f_delay)
    {
        while (is_search)
        {
            f_delay -= Time.deltaTime;
            yield return null;
            if (f_delay <= 0f)
                break;
        }
    }

    IEnumerator Summon()
    {
        while (is_search)
        {
            yield return StartCoroutine(SummonWave());
            yield return StartCoroutine(WaitForSecends_Delay(f_summonDelayTime));
        }
        // Reached once HPControl clears is_search.
        yield return StartCoroutine(Die_Action());
    }

    /// <summary>
    /// Shows the spawn effect at every summon point for 1.5 s, then summons one minion at each
    /// point while the boss lives and fewer than i_summonMax minions are alive.
    /// </summary>
    IEnumerator SummonWave()
    {
        int i;
        for (i = 0; i < Trans_summonPoints.Length; i++)
        {
            GObj_effect[i] = CS_spawnManager.SpawnEffect_GObj();
            if (GObj_effect[i] != null)
            {
                GObj_effect[i].transform.position = Trans_summonPoints[i].position;
            }
        }

        yield return StartCoroutine(WaitForSecends_Delay(1.5f));

        for (i = 0; i < Trans_summonPoints.Length; i++)
        {
            if (GObj_effect[i] != null)
            {
                CS_spawnManager.RestItem(SpawnList.Enemy_SpawnEffect, GObj_effect[i]);
                GObj_effect[i] = null;
            }

            if (is_search && i_summonEnemyCount < i_summonMax)
            {
                SpawnList _spawnType = SpawnType_summon[iRand(SpawnType_summon.Length - 1)];
                if (CS_spawnManager.Spawn_return_BOOL(_spawnType, EClass_Type, false, Trans_summonPoints[i].position, 0f, false))
                {
                    SummonEnemyCount(1);
                }
            }
        }
    }

    public void SummonEnemyCount(int i_addCount)
    {
        i_summonEnemyCount += i_addCount;
        if (i_summonEnemyCount < 0)
        {
            i_summonEnemyCount = 0;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("PlayerSkill"))
        {
            Enemy_Hit(other.transform);
        }
    }

    void OnParticleCollision(GameObject other)
    {
        if (other.CompareTag("PlayerSkill"))
        {
            Enemy_Hit(other.transform);
        }
    }

    /// <summary>
    /// The damage rules of Enemy_NavMeshMove.Enemy_Hit: the three base skills hit once per 0.5 s,
    /// FireWall once per second. IceFreezing and LightningConfuse only slow or stop an enemy, and
    /// the summoner stands still, so they do nothing here.
    /// </summary>
    public void Enemy_Hit(Transform Trans_skill)
    {
        if (!is_search)
        {
            return;
        }
        SkillName _SkillName = Trans_skill.GetComponent<Player_Skill>().CurSkillType;
        switch (_SkillName)
        {
            case SkillName.FireInferno:
            case SkillName.IceFrost:
            case SkillName.Lightning:
                if (!is_secDamage[0])
                {
                    is_secDamage[0] = true;
                    SendDamageCenter(CS_uiManager.Get_SkillLVDamage(_SkillName), Trans_skill.eulerAngles.y);
                    StartCoroutine(SecDamage(0, 0.5f));
                }
                break;
            case SkillName.FireWall:
                if (!is_secDamage[1])
                {
                    is_secDamage[1] = true;
                    SendDamageCenter(CS_uiManager.Get_SkillLVDamage(_SkillName), Trans_skill.eulerAngles.y);
                    StartCoroutine(SecDamage(1, 1f));
                }
                break;
            case SkillName.IceFreezing:
            case SkillName.LightningConfuse:
                break;
            default:
                SendDamageCenter(CS_uiManager.Get_SkillLVDamage(_SkillName), Trans_skill.eulerAngles.y);
                break;
        }
    }

    IEnumerator SecDamage(int i_index, float f_time)
    {
        yield return StartCoroutine(WaitForSecends_Delay(f_time));
        is_secDamage[i_index] = false;
    }

    void SendDamageCenter(float f_senddamage, float f_skillAngle)
    {
        CS_uiManager.SkillDamageViewerPos(Trans_this.position, f_senddamage);
        HPControl(f_senddamage);
        CS_spawnManager.Spawn(SpawnList.Hit_Fire, EnemyClass.EClass_Null, false, Trans_this.position, f_skillAngle - 180f);
    }

    void HPControl(float f_damage)
    {
        f_enemyHP -= f_damage;
        CS_uiManager.BossHPBarCenter(f_enemyHP / i_enemyHPMax);

        // Clearing is_search ends Summon, which then runs Die_Action.
        if (f_enemyHP <= 0f && is_search)
        {
            is_search = false;
        }
        CS_soundMaster.SoundCenter(AudioStateType.Effect_E_Hit);
    }

    /// <summary>
    /// Minions still alive stay and keep reporting their deaths to this (now hidden) boss.
    /// </summary>
    IEnumerator Die_Action()
    {
        Collider_this.enabled = false;
        CS_uiManager.BossHPBarCenter(false);

        yield return CS_explosion.LimitedExplode_Type(CS_player.SelectCharSkill, false);

        CS_uiManager.EnemyExp(SpawnType, EClass_Type);
        CS_spawnManager.Spawn_Gold(SpawnList.Gold, CS_uiManager.EnemyGold(SpawnType, EClass_Type), Trans_this.position);
        // The lucky box's grade follows the boss's class: easy Normal, normal Rare, hard Epic.
        CS_spawnManager.Spwan_BossDrop((EClass_Type == EnemyClass.EClass_Hard) ? SpawnList.BossDropItemBox_Epic
            : (EClass_Type == EnemyClass.EClass_Normal) ? SpawnList.BossDropItemBox_Rare : SpawnList.BossDropItemBox_Normal, Trans_this.position);

        gameObject.SetActive(false);
    }
}
