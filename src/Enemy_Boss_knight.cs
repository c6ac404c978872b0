using UnityEngine;
using System.Collections;

/// <summary>
/// Pooled knight boss. Order places it and starts the chase: close by it swings its arm (the arm's
/// Enemy_Sub_ArmAttack calls SubAttackCall), a little further off it breathes (the breath particles,
/// tagged "KnightBoss_Breath", hurt the hero through PlayerControl.OnParticleCollision). It takes
/// skill hits like the other enemies, keeps the boss HP bar while it lives and goes back to the
/// spawn manager's pool when it dies.
/// </summary>
public class Enemy_Boss_knight : Root_Common
{
    public SpawnList SpawnType = SpawnList.Enemy_BossKnight;
    public EnemyClass EClass_Type;
    public ExplosionLimit CS_explosion;
    /// <summary>
    /// The arm's hitbox. It is on only during a swing, so each swing can hit once.
    /// </summary>
    public Collider Collider_arm;
    public ParticleSystem PSystem_breath;

    public float f_attackDistance = 2.5f;
    public float f_swingTime = 0.5f;
    public float f_moveDelayTime = 1f;
    public float f_breathDistance = 7f;
    public float f_breathTime = 2f;
    public float f_breathDelayTime = 6f;
    /// <summary>
    /// Height above the knight's feet at which the boss HP bar is shown.
    /// </summary>
    public float f_HPBarHeight = 2.5f;

    public bool is_search = false;

    UIManager CS_uiManager;
    SpawnManager CS_spawnManager;
    PlayerControl CS_player;
    SoundManger CS_soundMaster;
    Transform Trans_this;
    Transform Trans_player;
    Animator Anim_anim;
    NavMeshAgent Syst_navMesh;
    BoxCollider Collider_this;

    int i_enemyHPMax;
    float f_enemyHP;
    float f_moveSpeed;
    float f_dis;
    float f_breathWait;
    bool is_subMission_LockedRoom;
    bool is_confuse;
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
        Syst_navMesh        = GetComponent<NavMeshAgent>();
        Anim_anim           = GetComponent<Animator>();

        // Off while the knight sits in the pool; Order turns them back on after positioning.
        Collider_this.enabled   = false;
        Syst_navMesh.enabled    = false;
        Collider_arm.enabled    = false;

        is_secDamage = new bool[2];
    }

    /// <summary>
    /// The float is the move speed that Enemy_SpawnCall passes to every enemy (0 means the default
    /// of 1), as in Enemy_NavMeshMove.Order.
    /// </summary>
    public void Order(SpawnList _spawnType, EnemyClass _EClassType, Vector3 Vec3_startPos, float f_moveAddSpeed, bool is_lockedRoom)
    {
        SpawnType                   = _spawnType;
        EClass_Type                 = _EClassType;
        is_subMission_LockedRoom    = is_lockedRoom;

        Syst_navMesh.enabled        = false;
        Trans_this.position         = Vec3_startPos;
        Collider_this.enabled       = true;
        Collider_arm.enabled        = false;
        Syst_navMesh.enabled        = true;
        Syst_navMesh.Resume();
        PSystem_breath.Stop();

        f_enemyHP = i_enemyHPMax    = CS_uiManager.EnemyMaxHP(SpawnType, EClass_Type);
        f_moveSpeed                 = (f_moveAddSpeed != 0) ? f_moveAddSpeed : 1f;
        f_dis                       = 10f;
        f_breathWait                = f_breathDelayTime;
        is_confuse                  = false;
        is_secDamage[0]             = false;
        is_secDamage[1]             = false;

        Anim_anim.SetBool("is_attack", false);
        Anim_anim.SetBool("is_breath", false);
        Anim_anim.SetBool("is_confuse", false);

        is_search = true;
        CS_uiManager.BossHPBarCenter(true);
        StartCoroutine(Move());
    }

    void Update()
    {
        if (is_search)
        {
            CS_uiManager.BossHPBarCenter(Trans_this.position + Y(f_HPBarHeight));
        }
    }

    /// <summary>
    /// Counts down on frame time and stops early when the knight dies.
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

    IEnumerator Move()
    {
        Syst_navMesh.destination = Trans_player.position;
        while (is_search)
        {
            f_breathWait -= Time.deltaTime;
            if (!is_confuse)
            {
                Syst_navMesh.destination    = Trans_player.position;
                f_dis                       = Syst_navMesh.remainingDistance;
                Set_MoveSpeed(f_moveSpeed);

                if (f_dis > 0.1f && f_dis < f_attackDistance)
                {
                    yield return StartCoroutine(Attack());
                }
                else if (f_dis < f_breathDistance && f_breathWait <= 0f)
                {
                    yield return StartCoroutine(Breath());
                }
            }
            yield return null;
        }
        // Reached once HPControl clears is_search.
        yield return StartCoroutine(Die_Action());
    }

    void LookAtPlayer()
    {
        Trans_this.LookAt(XZ(Trans_player.position) + Y(Trans_this.position.y));
    }

    IEnumerator Attack()
    {
        Syst_navMesh.Stop();
        Set_MoveSpeed(0f);
        LookAtPlayer();
        // One-frame pulse for the animator, as the other enemies do.
        Anim_anim.SetBool("is_attack", true);
        CS_soundMaster.SoundCenter(AudioStateType.Effect_BossSword);
        yield return null;
        Anim_anim.SetBool("is_attack", false);

        Collider_arm.enabled = true;
        yield return StartCoroutine(WaitForSecends_Delay(f_swingTime));
        Collider_arm.enabled = false;

        yield return StartCoroutine(WaitForSecends_Delay(f_moveDelayTime));
        Syst_navMesh.Resume();
    }

    IEnumerator Breath()
    {
        Syst_navMesh.Stop();
        Set_MoveSpeed(0f);
        LookAtPlayer();
        Anim_anim.SetBool("is_breath", true);
        CS_soundMaster.SoundCenter(AudioStateType.Effect_BossTurn);
        PSystem_breath.Play();

        yield return StartCoroutine(WaitForSecends_Delay(f_breathTime));

        PSystem_breath.Stop();
        Anim_anim.SetBool("is_breath", false);
        f_breathWait = f_breathDelayTime;
        Syst_navMesh.Resume();
    }

    public void SubAttackCall()
    {
        CS_uiManager.EnemyDamage(SpawnType, EClass_Type);
    }

    void Set_MoveSpeed(float f_speed)
    {
        Syst_navMesh.speed = f_speed;
        Anim_anim.SetFloat("f_speed", f_speed);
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
    /// The same rules as Enemy_NavMeshMove.Enemy_Hit: the three base skills hit once per 0.5 s,
    /// FireWall, IceFreezing and LightningConfuse share one timer.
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
                if (!is_secDamage[1])
                {
                    is_secDamage[1] = true;
                    StartCoroutine(SecDamage_Skill_IceSlow());
                }
                break;
            case SkillName.LightningConfuse:
                if (!is_secDamage[1])
                {
                    is_secDamage[1] = true;
                    StartCoroutine(SecDamage_Skill_Confuse());
                }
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

    /// <summary>
    /// Halves the speed for 8 seconds.
    /// </summary>
    IEnumerator SecDamage_Skill_IceSlow()
    {
        float _f_prevSpeed = f_moveSpeed;
        f_moveSpeed = _f_prevSpeed / 2f;
        yield return StartCoroutine(WaitForSecends_Delay(8f));
        f_moveSpeed = _f_prevSpeed;
        is_secDamage[1] = false;
    }

    /// <summary>
    /// Stands the knight still for 3 seconds.
    /// </summary>
    IEnumerator SecDamage_Skill_Confuse()
    {
        is_confuse = true;
        Anim_anim.SetBool("is_confuse", is_confuse);
        Syst_navMesh.Stop();
        yield return StartCoroutine(WaitForSecends_Delay(3f));
        Syst_navMesh.Resume();
        is_confuse = false;
        Anim_anim.SetBool("is_confuse", is_confuse);
        is_secDamage[1] = false;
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

        // Clearing is_search ends Move, which then runs Die_Action.
        if (f_enemyHP <= 0f && is_search)
        {
            is_search = false;
        }
        CS_soundMaster.SoundCenter(AudioStateType.Effect_E_Hit);
    }

    IEnumerator Die_Action()
    {
        Set_MoveSpeed(0f);
        Collider_this.enabled   = false;
        Collider_arm.enabled    = false;
        Syst_navMesh.enabled    = false;
        PSystem_breath.Stop();
        CS_uiManager.BossHPBarCenter(false);

        yield return CS_explosion.LimitedExplode_Type(CS_player.SelectCharSkill, false);

        if (is_subMission_LockedRoom)
        {
            CS_uiManager.SubMission_LockedRoom();
        }
        CS_uiManager.EnemyExp(SpawnType, EClass_Type);
        CS_spawnManager.Spawn_Gold(SpawnList.Gold, CS_uiManager.EnemyGold(SpawnType, EClass_Type), Trans_this.position);
        // The lucky box's grade follows the boss's class: easy Normal, normal Rare, hard Epic.
        CS_spawnManager.Spwan_BossDrop((EClass_Type == EnemyClass.EClass_Hard) ? SpawnList.BossDropItemBox_Epic
            : (EClass_Type == EnemyClass.EClass_Normal) ? SpawnList.BossDropItemBox_Rare : SpawnList.BossDropItemBox_Normal, Trans_this.position);

        Trans_this.position = Vector3.one * 1000f;
        CS_spawnManager.RestItem(SpawnList.Enemy_BossKnight, gameObject);
    }
}
