/*
 * Controls the player character in a Unity scene. It turns two on-screen joysticks into movement,
 * facing and base attacks, spawns pooled skill effects, and handles hits, death, revival, idle
 * recovery and scene changes behind a loading page. Awake sets the default values. Start finds the
 * managers by tag and builds the skill pools in Init_Skill, so Pool_skills must exist before any
 * skill is spawned, returned or cleared. Joystick and button handlers mostly set Animator flags
 * and joystick state (is_attack, is_attack_2, Tis_skill_*, is_hit, Check_LJS, Check_RJS,
 * f_joyStickAngle). The methods that actually spawn skills (Use_baseSkill, Use_baseSkill_2,
 * UseSkill_1, UseSkill_2, UseFeverSkill) have no caller in this class. Shared state such as
 * is_play, f_moveSpeed and the cooldown fields is read by several coroutines at once.
 */
using UnityEngine;
using System.Collections;

public class PlayerControl : Root_Common
{
    //불스킬들
    public Transform[] Trans_skillFirePoint;
    /// <summary>
    /// Trans_skillFirePoint above is read at indices 0 to 3 (ice balls from 0, fire balls from 1
    /// and 2, lightning arrows from 1, held skills from 3), so it needs at least four entries. This
    /// point places only the Skill_no1 effect, through SkillBatchPos.
    /// </summary>
    public Transform Trans_skillFireWallPoint;

    //기본 움직이는 스피드와 딜레이와 방향 변수값들
    float f_moveSpeedBase;
    /// <summary>
    /// Current move speed used by Translate in both move paths; IceAttack_Slow_Effect halves it for
    /// the length of a slow.
    /// </summary>
    public float f_moveSpeed;
    /// <summary>
    /// Run-up factor that grows by deltaTime while the left stick is held and drops to 0 when
    /// movement stops. It scales forward speed and feeds the Animator "f_speed" value, e.g. 0.5
    /// gives 1.75 units/s at the 3.5 base speed.
    /// </summary>
    float f_moveRunActionDelay;
    bool is_LJS_order;//왼쪽 이동 조이스틱 이동 인식
    bool is_RJS_order;//오른쪽 스킬 발사 조이스틱 이동 인식

    public bool is_double_recover;//아무런 움직임이 없을때 조이스틱을 터치하고 임시정지 했을때 2초간 회복해주는 옛날 노말 잠김 상태
    public bool is_doubleRecovering;//위의 노말 잠긴상태에 돌입했을때 참

    Transform Trans_this;
    public Animator Anim_this;
    NavMeshAgent NavMeshAgent_this;
    /// <summary>
    /// Last strafe direction, in the character's local space, computed while the right stick is
    /// aiming.
    /// </summary>
    public Vector3 Vec3_localDirection;

    //연출용 변수들
    public Transform[] Trans_skills;//스킬들 연출 객체 저장
    /// <summary>
    /// One pool per Trans_skills entry, indexed by casting a SkillName to int in every spawn and in
    /// Rest_Skill.
    /// </summary>
    Memory_Pool[] Pool_skills;//오브젝트 풀링 구조체들
    public float[] f_skillDelays;//스킬 딜레이
    /// <summary>
    /// f_delay_skill_fire is set to 0.8 in Start and copied into f_delay_skill each time
    /// Skill_CoolTime starts.
    /// </summary>
    public float f_delay_skill_fire; public float f_delay_skill_ice;
    /// <summary>
    /// Remaining base-attack cooldown in seconds. On_JoystickMove fires only when it equals exactly
    /// 0, which Skill_CoolTime guarantees by writing 0 when it ends.
    /// </summary>
    public float f_delay_skill;
    /// <summary>
    /// True from the moment a base attack is requested until the cooldown ends or SkillJoyStickEnd
    /// runs; it stops one held stick from queuing several attacks.
    /// </summary>
    public bool  is_skill_onshot; //기본 스킬 딜레이

    public bool is_loadingADViewClick;//로딩페이지 광고 보기
    /// <summary>
    /// Holds the pooled effect of the current held skill (FireInferno, IceFrost or Lightning) so
    /// SkillKeep_UseMp can return it through Call_Rest when the hold ends.
    /// </summary>
    public GameObject GObj_base2Skill;//기본스킬 2 를 계속 누르고 있을때 분간

    public AttachCam CS_playerCam;
    /// <summary>
    /// Index 0 is the left-stick angle and index 1 the right-stick angle, both in degrees of yaw
    /// (stick angle + 90). A value of 0 is treated as "stick released" everywhere in this class.
    /// </summary>
    public float[] f_joyStickAngle;
    /// <summary>
    /// Spread added to the facing for multi-shot skills: index 0 goes straight, 1 is +15 degrees
    /// and 2 is -15 degrees.
    /// </summary>
    private float[] f_fireAddAngle;
    UIManager CS_uiManager;
    
    public  bool is_play;
    BoxCollider BoxCollider_this; //캐릭터 컬라이더
    SoundManger CS_soundManager;
    SpawnManager CS_spawnManager;
    LoadingPage CS_loadingPage;
    
    /// <summary>
    /// Written by MoveScene with the most recently requested scene type.
    /// </summary>
    SceneType SceneTypePrev;

    Test_1Sample CS_camLightning;
    Camera Cam_main;
    UseBuffManager CS_useBuffManager;
    PlayerInfo CS_superManager;

    public UISkillType CharSkillType;
    public UISkillType CharUseAttackSkillType;
    public Transform Trans_lvupEffect;
    public Transform[] Trans_CharImage_Weapon;
    public Texture[] Texture_CharImage;
    public Material Mat_CharImage;

    //최종 몬스터 보스가 물화살을 쓰는데 이거때문에 아파서 만든 변수
    public bool is_poisonJet;

    //파이터 보스몬스터가 얼음화살 맞으면 캐릭터 슬로우 걸리게
    public bool is_iceAttackSlow;
    /// <summary>
    /// Seconds elapsed in the current ice slow; IceAttack_Slow resets it to 0 so that a repeated
    /// hit restarts the full 5 seconds.
    /// </summary>
    public float f_iceAttackSlowTime;


    /// <summary>
    /// Plain accessors over CharSkillType, which chooses the element (fire, ice or lightning) for
    /// every skill lookup in this class.
    /// </summary>
    public UISkillType SelectCharSkill
    {
        get { return CharSkillType; }
        set { CharSkillType = value; }
    }
    /// <summary>
    /// Chooses BaseSkill_1 or BaseSkill_2 within the element; BaseSkillAttackType_Find combines the
    /// two properties.
    /// </summary>
    public UISkillType CharUseAttackSkill
    {
        get { return CharUseAttackSkillType; }
        set { CharUseAttackSkillType = value; }
    }

    /// <summary>
    /// Right-stick-held flag. It is read by FixedUpdate, the move paths and SkillKeep_UseMp, and
    /// cleared by SkillJoyStickEnd.
    /// </summary>
    public bool Check_RJS
    {
        get { return is_RJS_order; }
        set { is_RJS_order = value; }
    }
    public bool Check_LJS
    {
        get { return is_LJS_order; }
        set { is_LJS_order = value; }
    }

    /// <summary>
    /// Resets per-instance state before any Start runs. It does not touch the managers or the
    /// pools, which need objects that Start looks up.
    /// </summary>
    void Awake()
    {
        if (Anim_this == null)
            Anim_this = GetComponent<Animator>();
        Trans_this = transform;

        BoxCollider_this = GetComponent<BoxCollider>();
        // PlayerState_Die turns the collider off, so it is forced back on here for a fresh
        // instance.
        if (!BoxCollider_this.enabled)
            BoxCollider_this.enabled = true;
        
        f_moveRunActionDelay = 0f;
        Check_RJS = false;
        Check_LJS = false;

        is_double_recover = false;
        is_doubleRecovering = false;

        f_moveSpeed = f_moveSpeedBase = 3.5f;
        is_skill_onshot = false;
        if (NavMeshAgent_this == null)
            NavMeshAgent_this = GetComponent<NavMeshAgent>();

        // Two angles, one per joystick. Both start at 0, meaning "not held".
        f_joyStickAngle = new float[2];
        f_fireAddAngle = new float[3];
        f_fireAddAngle[0] = 0f;
        f_fireAddAngle[1] = 15f;
        f_fireAddAngle[2] = -15f;

        is_play = true;

        // Restores normal time flow in case a previous pause left timeScale changed.
        if(Time.timeScale != 1f)
            Time.timeScale = 1f;
    }

    // Use this for initialization
    void Start()
    {
        // Each manager must exist under its tag when Start runs, because GetComponent is called
        // directly on the FindWithTag result. The loading page is initialised, the pools are built
        // and the town music starts, in that order.
        if (CS_playerCam == null)
            CS_playerCam = GameObject.FindWithTag("PlayerCam").GetComponent<AttachCam>();
        if (CS_uiManager == null)
            CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        if (CS_soundManager == null)
            CS_soundManager = GameObject.FindWithTag("SoundCenter").GetComponent<SoundManger>();
        if (CS_spawnManager == null)
            CS_spawnManager = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
        if (CS_loadingPage == null)
            CS_loadingPage = GameObject.FindWithTag("LoadingPage").GetComponent<LoadingPage>();
        CS_loadingPage.Init();

        f_delay_skill_fire = 0.8f;
        Init_Skill();

        CS_soundManager.SoundCenter(AudioStateType.BGM_Town);
    }

    void Init_Skill()
    {
        // The pool count follows Trans_skills.Length. Init_Skill then fills only slots 0 to 14, so
        // any extra slots stay as empty pools.
        Pool_skills = new  Memory_Pool[Trans_skills.Length];

        for (int i = 0; i < Pool_skills.Length; i++)
        {
            Pool_skills[i] = new Memory_Pool();
        }

        // Pool slots are looked up by casting a SkillName to int, so the order of these Create
        // calls must match the SkillName enum order: FireBall 0, FireInferno 1, FireWall 2 ...
        // LightningArrow 11. Trans_skills needs at least 15 entries or the index access throws.
        Pool_skills[0].Create(Trans_skills[0].gameObject, 15, CS_spawnManager.transform); // 불공 5발
        // The counts set how many copies each pool preallocates: 15 for the rapid multi-shot slots
        // (0, 5, 11), 1 for slot 10 and 3 for the rest.
        Pool_skills[1].Create(Trans_skills[1].gameObject, 3, CS_spawnManager.transform); // 얼음공 3발
        Pool_skills[2].Create(Trans_skills[2].gameObject, 3, CS_spawnManager.transform); // 불짐
        Pool_skills[3].Create(Trans_skills[3].gameObject, 3, CS_spawnManager.transform); // 지옥불
        Pool_skills[4].Create(Trans_skills[4].gameObject, 3, CS_spawnManager.transform); // 메테오
        Pool_skills[5].Create(Trans_skills[5].gameObject, 15, CS_spawnManager.transform); // 번개공 5발
        Pool_skills[6].Create(Trans_skills[6].gameObject, 3, CS_spawnManager.transform); // 프로스트
        Pool_skills[7].Create(Trans_skills[7].gameObject, 3, CS_spawnManager.transform); // 얼림
        Pool_skills[8].Create(Trans_skills[8].gameObject, 3, CS_spawnManager.transform); // 폭풍
        Pool_skills[9].Create(Trans_skills[9].gameObject, 3, CS_spawnManager.transform); // 눈보라
        Pool_skills[10].Create(Trans_skills[10].gameObject, 1, CS_spawnManager.transform); // 번개흭
        Pool_skills[11].Create(Trans_skills[11].gameObject, 15, CS_spawnManager.transform); // 번개공 15발
        Pool_skills[12].Create(Trans_skills[12].gameObject, 3, CS_spawnManager.transform); // 체인
        Pool_skills[13].Create(Trans_skills[13].gameObject, 3, CS_spawnManager.transform); // 새카만구채
        Pool_skills[14].Create(Trans_skills[14].gameObject, 3, CS_spawnManager.transform); // 천둥
    }

    /// <summary>
    /// Disposes every pool when the application exits.
    /// </summary>
    void OnApplicationQuit()
    {
        for (int i = 0; i < Pool_skills.Length; i++)
        {
            Pool_skills[i].Dispose();
        }
    }

    /// <summary>
    /// Disarms idle recovery from outside. A running NoThingAction_Effect_Timer notices the cleared
    /// flag at its next loop check and ends without triggering the effect.
    /// </summary>
    public void Init_DoubleRecover()
    {
        is_double_recover = false;
        is_doubleRecovering = false;
    }

    /// <summary>
    /// Idle-recovery state machine. When neither stick is held it arms once and starts a 2-second
    /// timer. After the timer has switched recovery on, a hit or any stick input switches it off
    /// and tells the UI.
    /// </summary>
    private void FixedUpdate()
    {
        if (!is_play)
            return;
        if (!is_double_recover && !Check_LJS && !Check_RJS)
        {
            is_double_recover = true;
            StartCoroutine(NoThingAction_Effect_Timer());
        }
        else if (is_double_recover && is_doubleRecovering)
        {
            // Only checked once recovery is actually running. Touching a stick during the 2-second
            // countdown does not stop the timer; it is cancelled here on the next physics step
            // after the timer fires.
            if (Anim_this.GetBool("is_hit") || Check_LJS || Check_RJS)
            {
                is_doubleRecovering = false;
                is_double_recover = false;
                CS_uiManager.NoThingAction_Effect(is_doubleRecovering);
            }
        }
    }

    /// <summary>
    /// Counts 2.0 seconds down with the frame time while the arm flag stays set. It then marks
    /// recovery as running and tells the UI, ending after the first time the threshold is reached.
    /// </summary>
    IEnumerator NoThingAction_Effect_Timer()
    {
        float _f_time = 2.0f;
        while (is_double_recover)
        {
            _f_time -= Time.deltaTime;
            yield return null;

            if (_f_time <= 0.0f && is_double_recover)
            {
                is_doubleRecovering = true;
                CS_uiManager.NoThingAction_Effect(is_doubleRecovering);
                yield break;
            }
        }
    }

    #region 조이스틱 이동관련 함수    
    /// <summary>
    /// With the right stick idle, the character turns and runs toward the stick. While aiming, the
    /// strafe logic runs instead. Any movement cancels a pending portal.
    /// </summary>
    private void LeftJoystick_OnMove(MovingJoystick move)//이동하는동안 함수호출
    {
        if (!is_play)
            return;

        Check_LJS = true;
        if (!Check_RJS)
        {
            UseJoyStick_Move(move);
        }
        else
        {
            UseJoyStick_DirectionMove(move);
        }
        CS_uiManager.PortalCancle();
    }

    /// <summary>
    /// Stops the run animation and resets the run-up factor. When the right stick is still aiming,
    /// it also clears the backwalk animation that strafing may have set.
    /// </summary>
    private void LeftJoystick_OnMoveEnd(MovingJoystick move)//조이스틱의 손을 땟을때
    {
        if (!is_play)
            return;

        f_joyStickAngle[0] = 0;

        if (!Check_RJS)
        {
            Anim_this.SetFloat("f_speed", 0);
            f_moveRunActionDelay = 0f;
        }
        else
        {
            Anim_this.SetFloat("f_speed", 0);
            f_moveRunActionDelay = 0f;
            Anim_this.SetBool("is_backwalk", false);
        }

        Check_LJS = false;
    }

    private void On_JoystickMove(MovingJoystick move)//오른쪽 조이스틱 이동하는동안 함수호출
    {
        // Both sticks send this message; the left one is told apart by its tag.
        if (move.joystick.CompareTag("JoyStick_L")) { LeftJoystick_OnMove(move); return; }
        // The right-stick path: record the aim, face it, and request a base attack if everything
        // is ready.
        if (!is_play)
            return;

        Check_RJS = true;
        // Axis2Angle plus 90 turns the stick angle into the yaw used by UseJoystick_LookAt.
        f_joyStickAngle[1] = move.Axis2Angle(true) + 90f;

        UseJoystick_LookAt(f_joyStickAngle[1]);

        // An attack is requested only when the cooldown is exactly 0, no earlier request is
        // pending, and neither top-row skill animation is flagged, so base attacks cannot overlap
        // those skills.
        if (f_delay_skill == 0f &&
            !is_skill_onshot &&
            !Anim_this.GetBool("Tis_skill_1") &&
            !Anim_this.GetBool("Tis_skill_2"))
        {
            is_skill_onshot = true;
            // Only an Animator flag is set here; the projectile itself is created in Use_Skill
            // through Use_baseSkill or Use_baseSkill_2.
            Check_baseSkillType();
        }
        CS_uiManager.PortalCancle();
    }

    /// <summary>
    /// Held-beam skills use the second attack animation; every other result, including Error_Null,
    /// uses the first.
    /// </summary>
    private void Check_baseSkillType()
    {
        SkillName _curSkill = BaseSkillAttackType_Find();

        switch (_curSkill)
        {
            case SkillName.FireInferno:
            case SkillName.IceFrost:
            case SkillName.Lightning:
                {
                    Anim_this.SetBool("is_attack_2", true);
                    break;
                }
            default:
                {
                    Anim_this.SetBool("is_attack", true);
                    break;
                }
        }
    }

    private void On_JoystickMoveEnd(MovingJoystick move)//조이스틱의 손을 땟을때 연출중이면 스킬을 사용못함
    {
        // The left stick is routed by tag; any other stick is handled as the skill stick.
        if (move.joystick.CompareTag("JoyStick_L")) { LeftJoystick_OnMoveEnd(move); return; }
        SkillJoyStickEnd();
    }

    /// <summary>
    /// Clears all right-stick state and attack flags. It runs when the stick is released and also
    /// when SkillKeep_UseMp ends, so a still-held stick must send a new move event before Check_RJS
    /// is true again.
    /// </summary>
    void SkillJoyStickEnd()
    {
        f_joyStickAngle[1] = 0;
        Check_RJS = false;

        Anim_this.SetBool("is_attack", false);
        if (Anim_this.GetBool("is_attack_2"))
            Anim_this.SetBool("is_attack_2", false);
        is_skill_onshot = false;
    }

    //캐릭터가 스킬을 사용할 방향을 쳐다보게 함
    void UseJoystick_LookAt(float f_angle)
    {
        // Sets the absolute yaw and discards any pitch or roll.
        Trans_this.rotation = Quaternion.Euler(new Vector3(0, f_angle, 0));
    }

    //스킬을 사용하는중에 다른쪽 방향으로 캐릭이 움직여진다면 가로로 이동하게 함.
    void UseJoyStick_DirectionMove(MovingJoystick move)
    {
        // Chooses strafing only when both sticks have a non-zero angle and the move angle lies
        // more than 90 degrees away from the aim on either side. Example: aim 180 with move 300
        // exceeds 270, so the character backwalks while still facing 180; move 200 falls back to
        // UseJoyStick_Move.
        if (f_joyStickAngle[0] != 0f &&
            f_joyStickAngle[1] != 0f)
        {
            if (f_joyStickAngle[0] < f_joyStickAngle[1] - 90f ||
                f_joyStickAngle[0] > f_joyStickAngle[1] + 90f)
            {
                if (!Anim_this.GetBool("is_backwalk"))
                    Anim_this.SetBool("is_backwalk", true);

                // Strafing does not use the run-up, so the run animation and factor are reset.
                if (Anim_this.GetFloat("f_speed") != 0f)
                {
                    Anim_this.SetFloat("f_speed", 0f);
                    f_moveRunActionDelay = 0f;
                }

                // The angle is updated after the comparison, so the test above uses the previous
                // event's left-stick angle.
                f_joyStickAngle[0] = move.Axis2Angle(true) + 90f;


                if (!Anim_this.GetBool("is_hit"))
                {
                    // Stick (x, y) maps to world (y, 0, -x). It is converted into local space
                    // because Translate defaults to the object's own axes, which keeps the world
                    // direction the same whatever way the character faces.
                    Vec3_localDirection = Trans_this.InverseTransformDirection(new Vector3(move.joystickAxis.y, 0, -move.joystickAxis.x)).normalized;
                    Trans_this.Translate(Vec3_localDirection * f_moveSpeed * Time.deltaTime);
                }
            }
            else
                UseJoyStick_Move(move);
        }
        else
            UseJoyStick_Move(move);
    }

    /// <summary>
    /// Normal movement. It turns toward the stick only when not aiming, drives the run animation
    /// from the run-up factor, and moves unless a hit animation is active.
    /// </summary>
    void UseJoyStick_Move(MovingJoystick move)
    {
        if (Anim_this.GetBool("is_backwalk"))
        {
            Anim_this.SetBool("is_backwalk", false);
        }

        f_joyStickAngle[0] = move.Axis2Angle(true) + 90f;

        if (f_joyStickAngle[1] == 0)
            UseJoystick_LookAt(f_joyStickAngle[0]);
        

        Anim_this.SetFloat("f_speed", f_moveRunActionDelay);
        if (!Anim_this.GetBool("is_hit"))
        {
            // While aiming, the character strafes at full speed in the stick's world direction.
            // Otherwise it runs forward, scaled by the run-up, e.g. factor 0.5 at speed 3.5 gives
            // 1.75 units/s.
            if (f_joyStickAngle[1] != 0)
            {
                Vec3_localDirection = Trans_this.InverseTransformDirection(new Vector3(move.joystickAxis.y, 0, -move.joystickAxis.x)).normalized;
                Trans_this.Translate(Vec3_localDirection * f_moveSpeed * Time.deltaTime);
            }
            else
            {
                Trans_this.Translate(Vector3.forward * (f_moveRunActionDelay * f_moveSpeed) * Time.deltaTime);
            }
        }

        // The factor keeps growing until it passes 1, so it settles just above 1 (for example
        // 1.016 after a 0.016 s frame).
        if (f_moveRunActionDelay <= 1f)
            f_moveRunActionDelay += Time.deltaTime;
    }
    #endregion 조이스틱 이동관련함수

    /// <summary>
    /// 기본공격스킬및 연속 스킬사용
    /// </summary>
    /// <param name="is_base">기본, 연속 스킬 알림함수</param>
    void Use_Skill(bool is_base)
    {
        // Spawns the current base skill. is_base true comes from Use_baseSkill and false from
        // Use_baseSkill_2. Error_Null returns at once, before any cooldown starts, so
        // is_skill_onshot stays true until the stick is released.
        SkillName _curSkill = BaseSkillAttackType_Find();

        if (_curSkill == SkillName.Error_Null)
            return;

        bool bool_skill_able = true;//선택한 기본스킬을 사용함.
        GameObject GObj_skill = null;
        Player_Skill _cs_skill = null;
        int i = 0;

        switch (_curSkill)
        {
            case SkillName.FireBall:
                // The UI decides whether the cast can be paid for. On refusal, the method returns
                // before any cooldown starts, so another cast needs a stick release first.
                bool_skill_able = CS_uiManager.UseBaseSkill(_curSkill);
                if (!bool_skill_able)
                {
                    CS_uiManager.NeedMana();
                    return;
                }

                CS_soundManager.SoundCenter(AudioStateType.Effect_P_S_FireBall);

                // Two fire balls, one from fire point 1 and one from fire point 2, both along the
                // current facing.
                for (i = 0; i < 2; i++)
                {
                    GObj_skill = Pool_skills[(int)_curSkill].Newitem();

                    if (GObj_skill != null)
                    {
                        GObj_skill.transform.position = Trans_skillFirePoint[i + 1].position;
                        _cs_skill = GObj_skill.GetComponent<Player_Skill>();

                        if (_cs_skill != null)
                        {
                            _cs_skill.Order(Trans_this.eulerAngles.y, BaseSkill_LV_Size());
                        }
                    }
                }
                break; //불공
            case SkillName.IceBall:
                bool_skill_able = CS_uiManager.UseBaseSkill(_curSkill);
                if (!bool_skill_able)
                {
                    CS_uiManager.NeedMana();
                    return;
                }

                CS_soundManager.SoundCenter(AudioStateType.Effect_P_S_IceBall);
                // Three ice balls from fire point 0, fanned at 0, +15 and -15 degrees around the
                // facing.
                for (i = 0; i < 3; i++)
                {
                    GObj_skill = Pool_skills[(int)_curSkill].Newitem();//얼음공 3발

                    if (GObj_skill != null)
                    {
                        GObj_skill.transform.position = Trans_skillFirePoint[0].position;
                        _cs_skill = GObj_skill.GetComponent<Player_Skill>();

                        if (_cs_skill != null)
                        {
                            _cs_skill.Order(Trans_this.eulerAngles.y + f_fireAddAngle[i], BaseSkill_LV_Size());
                        }
                    }
                }
                break; //얼음공
            case SkillName.FireInferno:
            case SkillName.IceFrost:
            case SkillName.Lightning:
                // Held skills are not charged here; SkillKeep_UseMp charges them per frame. The
                // effect is parented to the player so that it follows movement and turning.
                GObj_base2Skill = Pool_skills[(int)_curSkill].Newitem();//불짐
                if (GObj_base2Skill != null)
                {
                    if (_curSkill == SkillName.Lightning)
                    {
                        BaseSkill_LV_LightningEffect();
                    }

                    GObj_base2Skill.transform.position = Trans_skillFirePoint[3].position;
                    GObj_base2Skill.transform.parent = Trans_this;
                    _cs_skill = GObj_base2Skill.GetComponent<Player_Skill>();

                    if (_cs_skill != null)
                    {
                        _cs_skill.Order(Trans_this.eulerAngles.y + f_fireAddAngle[0], 0);
                    }
                }
                break;//불짐
            case SkillName.LightningArrow:
                bool_skill_able = CS_uiManager.UseBaseSkill(_curSkill);
                if (!bool_skill_able)
                {
                    CS_uiManager.NeedMana();
                    return;
                }

                StartCoroutine(SkillAttack_LightningArrow());
                break; //번개화살
        }
        // Cooldown routing: a base cast (other than lightning arrows) starts the cooldown now, and
        // the arrow coroutine starts its own after the volley. A non-base call starts the
        // per-frame mana drain.
        if (is_base && _curSkill != SkillName.LightningArrow)
        {
            StartCoroutine(Skill_CoolTime());
        }
        else if (!is_base)
        {
            StartCoroutine(SkillKeep_UseMp());
        }
    }

    /// <summary>
    /// Maps the BaseSkill_1 upgrade level to a projectile size: below 5 gives 0.4, 5 to 11 gives
    /// 0.6, 12 and up gives 0.8. For example, level 7 gives 0.6. Ice balls use the same BaseSkill_1
    /// level.
    /// </summary>
    float BaseSkill_LV_Size()
    {
        int i_skillLV = CS_uiManager.Require_SkillUpgradeList(UISkillType.BaseSkill_1);
        float f_size = 0.4f;
        if (i_skillLV < 5)
            f_size = 0.4f;
        else if (i_skillLV >= 5 && i_skillLV < 12)
            f_size = 0.6f;
        else if (i_skillLV >= 12)
            f_size = 0.8f;

        return f_size;
    }

    /// <summary>
    /// Uses the same level bands as BaseSkill_LV_Size, mapped to 0, 1 or 2, for the camera
    /// lightning effect. The camera component is looked up once and kept.
    /// </summary>
    void BaseSkill_LV_LightningEffect()
    {
        if (CS_camLightning == null)
            CS_camLightning = Camera.main.GetComponent<Test_1Sample>();

        int i_skillLV = CS_uiManager.Require_SkillUpgradeList(UISkillType.BaseSkill_1);

        if (i_skillLV < 5)
            i_skillLV = 0;
        else if (i_skillLV >= 5 && i_skillLV < 12)
            i_skillLV = 1;
        else if (i_skillLV >= 12)
            i_skillLV = 2;

        CS_camLightning.LightningLVEffect(i_skillLV);
    }

    /// <summary>
    /// Fires three arrows from fire point 1, each with its own sound.
    /// </summary>
    IEnumerator SkillAttack_LightningArrow()
    {
        GameObject _GObj_skill = null;
        Player_Skill _CS_skill = null;

        for (int i = 0; i < 3; i++)
        {
            // Uses the LightningArrow pool directly rather than (int)_curSkill. The three arrows
            // are 0.3 s apart, so the whole volley takes about 0.9 s before the cooldown starts.
            _GObj_skill = Pool_skills[(int)SkillName.LightningArrow].Newitem();
            if (_GObj_skill != null)
            {
                CS_soundManager.SoundCenter(AudioStateType.Effect_P_S_LightningArrow);

                _GObj_skill.transform.position = Trans_skillFirePoint[1].position;
                _CS_skill = _GObj_skill.GetComponent<Player_Skill>();
                if (_CS_skill != null)
                {
                    _CS_skill.Order(Trans_this.eulerAngles.y + f_fireAddAngle[0], 0);
                }
            }

            yield return new WaitForSeconds(0.3f);
        }

        // Started here because Use_Skill skips the cooldown for LightningArrow.
        StartCoroutine(Skill_CoolTime());
    }

    /// <summary>
    /// Maps element plus slot to a SkillName. Any other combination falls through to Error_Null,
    /// which Use_Skill ignores.
    /// </summary>
    SkillName BaseSkillAttackType_Find()//사용할 기본스킬 반환
    {
        switch (CharSkillType)
        {
            case UISkillType.Skill_Fire:
                if (CharUseAttackSkill == UISkillType.BaseSkill_1)
                    return SkillName.FireBall;
                else if (CharUseAttackSkill == UISkillType.BaseSkill_2)
                    return SkillName.FireInferno;
                break;//불
            case UISkillType.Skill_Ice:
                if (CharUseAttackSkill == UISkillType.BaseSkill_1)
                    return SkillName.IceBall;
                else if (CharUseAttackSkill == UISkillType.BaseSkill_2)
                    return SkillName.IceFrost;
                break;//얼음
            case UISkillType.Skill_Lighting:
                if (CharUseAttackSkill == UISkillType.BaseSkill_1)
                    return SkillName.Lightning;
                else if (CharUseAttackSkill == UISkillType.BaseSkill_2)
                    return SkillName.LightningArrow;
                break;//번개
        }

        return SkillName.Error_Null;
    }

    /// <summary>
    /// Parameterless entry points into Use_Skill for the base and held casts; they have no caller
    /// in this class.
    /// </summary>
    void Use_baseSkill()
    {
        Use_Skill(true);
    }
    void Use_baseSkill_2()
    {
        Use_Skill(false);
    }

    /// <summary>
    /// Counts the 0.8-second cooldown down with the frame time. It clears the attack flag every
    /// frame so the attack animation does not replay, then sets the cooldown to 0 and releases
    /// is_skill_onshot.
    /// </summary>
    IEnumerator Skill_CoolTime()
    {
        f_delay_skill = f_delay_skill_fire;
        while (f_delay_skill >= 0.0f)
        {
            f_delay_skill -= Time.deltaTime;
            yield return null;
            if (Anim_this.GetBool("is_attack"))
                Anim_this.SetBool("is_attack", false);
        }

        f_delay_skill = 0.0f;
        is_skill_onshot = false;
    }

    /// <summary>
    /// Drains mana every frame for a held skill. RequestMP_F gives a cost that is multiplied by the
    /// frame time, e.g. 10 at about 60 fps charges about 0.167 per frame. The loop ends when
    /// payment fails, the right stick is released, or the player stops playing.
    /// </summary>
    IEnumerator SkillKeep_UseMp()
    {
        SkillName _curSkill = BaseSkillAttackType_Find();
        float _f_totalUseMP = CS_uiManager.RequestMP_F(_curSkill);
        float _f_useMpTime = 1.0f;
        bool _is_skillPlay = true;

        while (is_play)
        {
            yield return null;

            _is_skillPlay = CS_uiManager.UseBaseSkill(
                        _f_totalUseMP * Time.deltaTime
                        );
            
            // The mana warning shows only while the player is alive.
            if (!_is_skillPlay && is_play)
            {
                CS_uiManager.NeedMana();
            }

            if (!_is_skillPlay)
                break;

            if (!Check_RJS)
                break;       
        }

        // Returns the held effect through its own Call_Rest, then clears the stick state so the
        // next attack can be requested.
        if(GObj_base2Skill != null)
            GObj_base2Skill.GetComponent<Player_Skill>().Call_Rest();

        SkillJoyStickEnd();
    }

    /// <summary>
    /// Lets a finished skill put itself back into the pool picked by its SkillName index.
    /// </summary>
    public void Rest_Skill(GameObject GObj_skill, SkillName _skillType)//스킬의 시간이 다되면 비활성화 시키는 함수
    {
        Pool_skills[ (int)_skillType].RestItem(GObj_skill);
    }

    #region 상단에 스킬 사용 함수
    /// <summary>
    /// Only raises an Animator flag. The spawn happens later in UseSkill_1, UseSkill_2 or
    /// UseFeverSkill, which clear that flag. Other button types are ignored.
    /// </summary>
    public void UseSkill(UIBtnType _type)
    {
        if (!is_play)
            return;

        switch (_type)
        {
            case UIBtnType.Skill_no1: Anim_this.SetBool("Tis_skill_1", true); break;
            case UIBtnType.Skill_no2: Anim_this.SetBool("Tis_skill_2", true); break;
            case UIBtnType.Fever: Anim_this.SetBool("Tis_fever", true); break;
            default: break;
        }
    }
    /// <summary>
    /// Clears the flag first so that On_JoystickMove stops blocking base attacks, then places the
    /// skill and plays the element's sound. The sound plays even when no pooled object was
    /// available.
    /// </summary>
    void UseSkill_1()//상단 왼쪽 두개의 스킬 요청
    {
        Anim_this.SetBool("Tis_skill_1", false);
        UseSkillCenter(UIBtnType.Skill_no1);

        switch (SelectCharSkill)
        {
            case UISkillType.Skill_Fire:
                CS_soundManager.SoundCenter(AudioStateType.Effect_P_S_FireWall);
                break;//위험지대
            case UISkillType.Skill_Ice:
                CS_soundManager.SoundCenter(AudioStateType.Effect_P_S_IceFreezing);
                break;//얼림
            case UISkillType.Skill_Lighting:
                CS_soundManager.SoundCenter(AudioStateType.Effect_P_S_LightningConfuse);
                break;//체인
        }
    }

    /// <summary>
    /// Same sequence as UseSkill_1 for the second top-row skill.
    /// </summary>
    void UseSkill_2()//상단 오른쪽 두개의 스킬 요청
    {
        Anim_this.SetBool("Tis_skill_2", false);
        UseSkillCenter(UIBtnType.Skill_no2);


        switch (SelectCharSkill)
        {
            case UISkillType.Skill_Fire:
                CS_soundManager.SoundCenter(AudioStateType.Effect_P_S_RingOfFire);
                break;//지옥불
            case UISkillType.Skill_Ice:
                CS_soundManager.SoundCenter(AudioStateType.Effect_P_S_IceBlast);
                break;//폭풍
            case UISkillType.Skill_Lighting:
                CS_soundManager.SoundCenter(AudioStateType.Effect_P_S_LightningNova);
                break;//구채
        }
    }
    /// <summary>
    /// Same sequence for the fever skill.
    /// </summary>
    void UseFeverSkill()//중단 오른쪽 스킬 요청
    {
        Anim_this.SetBool("Tis_fever", false);
        UseSkillCenter(UIBtnType.Fever);

        switch (SelectCharSkill)
        {
            case UISkillType.Skill_Fire:
                CS_soundManager.SoundCenter(AudioStateType.Effect_P_S_Meteor);
                break;//메테오
            case UISkillType.Skill_Ice:
                CS_soundManager.SoundCenter(AudioStateType.Effect_P_S_IceBlizzard);
                break;//눈보라
            case UISkillType.Skill_Lighting:
                CS_soundManager.SoundCenter(AudioStateType.Effect_P_S_LightningThunderstorm);
                break;//천둥
        }
    }

    /// <summary>
    /// Does nothing when the element is unset or the pool returns nothing. The pooled prefab must
    /// carry Player_Skill, because the component is used without a check.
    /// </summary>
    void UseSkillCenter(UIBtnType _type)
    {
        GameObject GObj_SkillTemp = FindUseSkill(_type);
        if (GObj_SkillTemp == null)
            return;

        GObj_SkillTemp.transform.position = SkillBatchPos(_type);

        Player_Skill _cs_skill = GObj_SkillTemp.GetComponent<Player_Skill>(); ;
        _cs_skill.Order(Trans_this.eulerAngles.y , 0);
    }

    /// <summary>
    /// Picks the element table from CharSkillType; an unset element yields null.
    /// </summary>
    GameObject FindUseSkill(UIBtnType _type)//불 얼음 번개 타입에 맞는 스킬을 찾아줌
    {
        switch (CharSkillType)
        {
            case UISkillType.Skill_Fire: return TypeOfSkill_Fire(_type);
            case UISkillType.Skill_Ice: return TypeOfSkill_Ice(_type);
            case UISkillType.Skill_Lighting: return TypeOfSkill_Lightning(_type);
            default: return null;
        }
    }

    /// <summary>
    /// Each button maps to one fixed SkillName pool; unknown buttons give null.
    /// </summary>
    GameObject TypeOfSkill_Fire(UIBtnType _type)
    {
        switch (_type)
        {
            case UIBtnType.Skill_no1: return Pool_skills[(int)SkillName.FireWall].Newitem();//불화벽
            case UIBtnType.Skill_no2: return Pool_skills[(int)SkillName.FireRingOfFire].Newitem();//지옥불
            case UIBtnType.Fever: return Pool_skills[(int)SkillName.FireMeteor].Newitem(); ;//메테오
            default: break;
        }

        return null;
    }
    GameObject TypeOfSkill_Ice(UIBtnType _type)
    {
        switch (_type)
        {
            case UIBtnType.Skill_no1: return Pool_skills[(int)SkillName.IceFreezing].Newitem();//얼림
            case UIBtnType.Skill_no2: return Pool_skills[(int)SkillName.IceBlast].Newitem(); ;//폭풍
            case UIBtnType.Fever: return Pool_skills[(int)SkillName.IceBlizzard].Newitem(); ;//눈보라
            default: break;
        }

        return null;
    }
    GameObject TypeOfSkill_Lightning(UIBtnType _type)
    {
        switch (_type)
        {
            case UIBtnType.Skill_no1: return Pool_skills[(int)SkillName.LightningConfuse].Newitem();//체인
            case UIBtnType.Skill_no2: return Pool_skills[(int)SkillName.LightningNova].Newitem(); ;//새카만구채
            case UIBtnType.Fever: return Pool_skills[(int)SkillName.LightningThunderstorm].Newitem(); ;//천둥
            default: return null;
        }
    }

    /// <summary>
    /// Skill_no1 is placed at the fire-wall point. The other two are placed at the player raised by
    /// 0.3. Any other type gets the world origin.
    /// </summary>
    Vector3 SkillBatchPos(UIBtnType _type)
    {
        switch (_type)
        {
            case UIBtnType.Skill_no1: return Trans_skillFireWallPoint.position;
            case UIBtnType.Fever: return Trans_this.position + Vector3.up * 0.3f;//플레이어 위치
            case UIBtnType.Skill_no2: return Trans_this.position + Vector3.up * 0.3f;//플레이어 위치
            default: break;
        }

        return Vector3.zero;
    }

    #endregion//

    /// <summary>
    /// Fire, ice and lightning select index 0, 1 and 2; any other type keeps 0. Both arrays need
    /// three entries because the loop hides the other two weapons.
    /// </summary>
    public void Set_SkillType_CharImage(UISkillType _type)
    {
        int i_imageIndex = 0;
        switch (_type)
        {
            case UISkillType.Skill_Fire: i_imageIndex = 0; break;
            case UISkillType.Skill_Ice: i_imageIndex = 1; break;
            case UISkillType.Skill_Lighting: i_imageIndex = 2; break;
            default: break;
        }

        Mat_CharImage.mainTexture = Texture_CharImage[i_imageIndex];
        Trans_CharImage_Weapon[i_imageIndex].gameObject.SetActive(true);

        for (int i = 0; i <= 2; i++)
        {
            if (i != i_imageIndex)
                Trans_CharImage_Weapon[i].gameObject.SetActive(false);
        }
    }
    #region 캐릭터가 몬스터에게 공격당했을때 피격당하는 함수
    /// <summary>
    /// Ends the hit state; it has no caller in this class. While is_hit is set, both move paths
    /// skip translation and FixedUpdate cancels recovery.
    /// </summary>
    void HitEvent()
    {
        if (Anim_this.GetBool("is_hit"))
        {
            Anim_this.SetBool("is_hit", false); //hitAction이 true 상태일때 실행됨, 피격 애니메이션 종료시 실행됨
        }
    }

    /// <summary>
    /// Sets the hit state and plays the hit sound only on the first hit, so further hits during the
    /// animation are silent.
    /// </summary>
    public void HitAction()//적이 가한 공격을 당했을때 호출
    {
        if (!is_play)
            return;

        if (!Anim_this.GetBool("is_hit"))
        {
            Anim_this.SetBool("is_hit", true);
            CS_soundManager.SoundCenter(AudioStateType.Effect_P_Hit);
        }
    }

    /// <summary>
    /// Passes smaller values to the same two shake calls than Action_BossEffect does.
    /// </summary>
    public void Action_CamShake()//몬스터 발에 공격당했을때
    {
        if (!is_play)
            return;

            CS_playerCam.StartUpDownShake(0.5f);
            CS_playerCam.StartLeftRightShake(0.6f);
    }

    public void Action_BossEffect()//보스등장씬 및 보스근처이동시
    {
        if (!is_play)
            return;

        CS_playerCam.StartUpDownShake(3f);
        CS_playerCam.StartLeftRightShake(3.2f);
    }
    #endregion

    #region 캐릭터가 죽거나 부활했을때
    /// <summary>
    /// Sets is_play before branching. That flag gates the joystick handlers, FixedUpdate and
    /// several coroutine loops.
    /// </summary>
    public void PlayerState(bool is_state)
    {
        is_play = is_state;

        if (is_play)
            PlayerState_Revival();
        else
            PlayerState_Die();
    }

    /// <summary>
    /// Turns the collider off, stops the run and backwalk animations, and starts the death
    /// animation. It raises the death count and resets buffs. The buff manager is found by tag on
    /// first use.
    /// </summary>
    void PlayerState_Die()
    {
        if (BoxCollider_this.enabled)
            BoxCollider_this.enabled = false;

        CS_soundManager.SettingOption(false);
        Anim_this.SetFloat("f_speed", 0f);
        Anim_this.SetBool("is_die", true); //사망 애니메이션 실행
        Anim_this.SetBool("is_backwalk", false); //죽었을 때 후진하던 부분 중지

        CS_uiManager.DeathCount++;

        if (CS_useBuffManager == null)
            CS_useBuffManager = GameObject.FindWithTag("BuffViewManager").GetComponent<UseBuffManager>();
        CS_useBuffManager.DieEffect_BuffInit();
    }

    /// <summary>
    /// Plays the death music and opens the death pause screen; it has no caller in this class.
    /// </summary>
    void PlayerEvent_Die()
    {
        CS_soundManager.SoundCenter(AudioStateType.BGM_Death);
        CS_uiManager.UIWindow_Init();
        CS_uiManager.PauseCenter(UIPauseType.State_Die);
    }

    /// <summary>
    /// Undoes the death state, plays the revival sound and starts 5 seconds of invincibility.
    /// </summary>
    void PlayerState_Revival()
    {
        if (!BoxCollider_this.enabled)
            BoxCollider_this.enabled = true;

        CS_soundManager.SettingOption(true);
        Anim_this.SetBool("is_die", false);
        CS_soundManager.RevivalSound();
        CS_uiManager.UIWindow_Init();
        StartCoroutine(Revival_InvencibleEffect());
    }

    /// <summary>
    /// Invincibility ends after 5 seconds, or earlier if is_play turns false, and is always
    /// switched off when the loop ends.
    /// </summary>
    IEnumerator Revival_InvencibleEffect()
    {
        CS_uiManager.Invincible = true;
        float _f_time = 5f;

        while (is_play)
        {
            _f_time -= Time.deltaTime;
            yield return null;

            if (_f_time <= 0.0f)
                break;
        }

        CS_uiManager.Invincible = false;
    }
    #endregion 캐릭터가 죽거나 부활했을때 함수

    /// <summary>
    /// Because is_newGame is true, MoveScene also revives the player before loading the town.
    /// </summary>
    public void newGameScene()
    {
        MoveScene(SceneType.Home_Town, true);
    }

    /// <summary>
    /// Maps level-entry scenes to a progress index from 0 to 11 and only ever raises LastHaveSeen.
    /// For example, catacomb 2 entry gives 5, which replaces a stored 3 but not a stored 8. Finish
    /// scenes match no case and stay at 0.
    /// </summary>
    void LastSceneIndexSave(SceneType _type)
    {
        int i_sceneIndex = 0;

        switch (_type)
        {
            case SceneType.Level_0_1_cave_Enter: i_sceneIndex = 0; break;
            case SceneType.Level_0_2_cave_Enter: i_sceneIndex = 1; break;
            case SceneType.Level_0_3_cave_Enter: i_sceneIndex = 2; break;
            case SceneType.Level_0_4_cave_Enter: i_sceneIndex = 3; break;
            // Boss entries keep i_sceneIndex at 0, so entering a boss stage never raises LastHaveSeen.
            case SceneType.Level_0_5_caveBoss_Enter: break;

            case SceneType.Level_1_1_catacomb_Enter: i_sceneIndex = 4; break;
            case SceneType.Level_1_2_catacomb_Enter: i_sceneIndex = 5; break;
            case SceneType.Level_1_3_catacomb_Enter: i_sceneIndex = 6; break;
            case SceneType.Level_1_4_catacomb_Enter: i_sceneIndex = 7; break;
            case SceneType.Level_1_5_catacombBoss_Enter: break;

            case SceneType.Level_2_1_dungeon_Enter: i_sceneIndex = 8; break;
            case SceneType.Level_2_2_dungeon_Enter: i_sceneIndex = 9; break;
            case SceneType.Level_2_3_dungeon_Enter: i_sceneIndex = 10; break;
            case SceneType.Level_2_4_dungeon_Enter: i_sceneIndex = 11; break;
            case SceneType.Level_2_5_dungeonBoss_Enter: break;
        }

        if (i_sceneIndex > CS_uiManager.LastHaveSeen)
            CS_uiManager.LastHaveSeen = i_sceneIndex;
    }


    /// <summary>
    /// Prepares a scene change and then hands off to the Loading coroutine. It hides the boss bar
    /// and disables the main camera until loading ends, updates progress, resets the UI, shows the
    /// loading page and clears every pool.
    /// </summary>
    public void MoveScene(SceneType _type, bool is_newGame)
    {
        if (CS_uiManager.BossHPBarState)
            CS_uiManager.BossHPBarCenter(false);

        if (Cam_main == null)
            Cam_main = Camera.main;

        if (Cam_main != null)
            Cam_main.enabled = false;

        if (_type != SceneType.GoTitle &&
            _type != SceneType.Home_Town &&
            _type != SceneType.EventDungeon &&
            _type != SceneType.DungeonCastle)
        {
            // The scene type's numeric value is compared with the stored progress index before
            // LastSceneIndexSave maps it.
            if (_type > (SceneType)CS_uiManager.LastHaveSeen)
            {
                LastSceneIndexSave(_type);
            }
        }

        CS_uiManager.UIWindow_Init();

        SceneTypePrev = _type;
        // A new game also revives the player through PlayerState(true).
        if (is_newGame)
            PlayerState(is_newGame);
        CS_uiManager.LoadingPage(true);

        // Every pool is cleared before the scene changes.
        for (int i = 0; i < Pool_skills.Length; i++)
        {
            Pool_skills[i].Clear();
        }

        string Str_sceneName = null;
        Vector3 Vec3_startPos = Vector3.zero;
        
        // Each case pairs a scene with a start position. Enter and Finish variants load the same
        // scene at different spots, e.g. cave1 at (13, 0, -1) when entering and at (200, 0, -10)
        // when finishing.
        switch (_type)
        {
            case SceneType.GoTitle:
                Str_sceneName = "Title_select";
                Vec3_startPos = new Vector3(12, 0, -0.1f);
                break;
            case SceneType.Home_Town:
                Str_sceneName = "Town";
                Vec3_startPos = new Vector3(35, 0, -7.4f);
                break;
            case SceneType.Level_0_1_cave_Enter:
                Str_sceneName = "cave1";
                Vec3_startPos = new Vector3(13, 0, -1);
                break;
            case SceneType.Level_0_1_cave_Finish:
                Str_sceneName = "cave1";
                Vec3_startPos = new Vector3(200, 0, -10);
                break;
            case SceneType.Level_0_2_cave_Enter:
                Str_sceneName = "cave2";
                Vec3_startPos = new Vector3(12, 0, 1);
                break;
            case SceneType.Level_0_2_cave_Finish:
                Str_sceneName = "cave2";
                Vec3_startPos = new Vector3(-5.22f, 0, 234);
                break;
            case SceneType.Level_0_3_cave_Enter:
                Str_sceneName = "cave3";
                Vec3_startPos = new Vector3(15, 0, 0);
                break;
            case SceneType.Level_0_3_cave_Finish:
                Str_sceneName = "cave3";
                Vec3_startPos = new Vector3(158, 0, 86);
                break;
            case SceneType.Level_0_4_cave_Enter:
                Str_sceneName = "cave4";
                Vec3_startPos = new Vector3(13, 0, 0);
                break;
            case SceneType.Level_0_4_cave_Finish:
                Str_sceneName = "cave4";
                Vec3_startPos = new Vector3(215, 0, 0);
                break;
            case SceneType.Level_0_5_caveBoss_Enter:
                Str_sceneName = "cave_boss";
                Vec3_startPos = new Vector3(14, 0, 0);
                break;

            case SceneType.Level_1_1_catacomb_Enter:
                Str_sceneName = "catacomb1";
                Vec3_startPos = new Vector3(-54f, 5f, -34.5f);
                break;
            case SceneType.Level_1_1_catacomb_Finish:
                Str_sceneName = "catacomb1";
                Vec3_startPos = new Vector3(61.86f, 5, 28.67f);
                break;
            case SceneType.Level_1_2_catacomb_Enter:
                Str_sceneName = "catacomb2";
                Vec3_startPos = new Vector3(-100.78f, 30.99f, -80.09f);
                break;
            case SceneType.Level_1_2_catacomb_Finish:
                Str_sceneName = "catacomb2";
                Vec3_startPos = new Vector3(-9.38f, 32.33f, -99.93f);
                break;
            case SceneType.Level_1_3_catacomb_Enter:
                Str_sceneName = "catacomb3";
                Vec3_startPos = new Vector3(-58.08f, -2.143f, 1.939f);
                break;
            case SceneType.Level_1_3_catacomb_Finish:
                Str_sceneName = "catacomb3";
                Vec3_startPos = new Vector3(32.2f, -1.24f, -87.9f);
                break;
            case SceneType.Level_1_4_catacomb_Enter:
                Str_sceneName = "catacomb4";
                Vec3_startPos = new Vector3(-5f, 1.38f, 2.74f);
                break;
            case SceneType.Level_1_4_catacomb_Finish:
                Str_sceneName = "catacomb4";
                Vec3_startPos = new Vector3(151, 2.44f, -90.28f);
                break;
            case SceneType.Level_1_5_catacombBoss_Enter:
                Str_sceneName = "catacomb_boss";
                Vec3_startPos = new Vector3(12.98f, 1.86f, 0);
                break;

            case SceneType.Level_2_1_dungeon_Enter:
                Str_sceneName = "dungeon1";
                Vec3_startPos = new Vector3(-2f, 0f, 0.7f);
                break;
            case SceneType.Level_2_1_dungeon_Finish:
                Str_sceneName = "dungeon1";
                Vec3_startPos = new Vector3(90.96f, 0, 12.9f);
                break;
            case SceneType.Level_2_2_dungeon_Enter:
                Str_sceneName = "dungeon2";
                Vec3_startPos = new Vector3(11.22f, 2f, 0);
                break;
            case SceneType.Level_2_2_dungeon_Finish:
                Str_sceneName = "dungeon2";
                Vec3_startPos = new Vector3(79.87f, 1f, -30.08f);
                break;
            case SceneType.Level_2_3_dungeon_Enter:
                Str_sceneName = "dungeon3";
                Vec3_startPos = new Vector3(1.93f, 6f, -0.3f);
                break;
            case SceneType.Level_2_3_dungeon_Finish:
                Str_sceneName = "dungeon3";
                Vec3_startPos = new Vector3(84.7f, 0, -48);
                break;
            case SceneType.Level_2_4_dungeon_Enter:
                Str_sceneName = "dungeon4";
                Vec3_startPos = new Vector3(13f, 1, 0);
                break;
            case SceneType.Level_2_4_dungeon_Finish:
                Str_sceneName = "dungeon4";
                Vec3_startPos = new Vector3(102f, 1.5f, -40f);
                break;
            case SceneType.Level_2_5_dungeonBoss_Enter:
                Str_sceneName = "Dungeon_boss";
                Vec3_startPos = new Vector3(11.57f, 1f, 0f);
                break;
            case SceneType.EventDungeon:
                Str_sceneName = "tomb";
                Vec3_startPos = new Vector3(-4.29f, 17f, 0.16f);
                break;
            case SceneType.DungeonCastle:
                Str_sceneName = "Castle_event";
                Vec3_startPos = new Vector3(8, 0.87f, 0f);
                break;
        }

        StartCoroutine(Loading(Str_sceneName, Vec3_startPos, is_newGame, _type));
    }

    /// <summary>
    /// Deactivates the camera, the UI root two levels above the UI manager, the sound and spawn
    /// managers, the move joystick and the player. It looks up any missing managers first; it has
    /// no caller in this class.
    /// </summary>
    void GOTitle() //접속 끊김 했을때 타이틀화면으로 보냄.
    {
        if (CS_playerCam == null)
            CS_playerCam = GameObject.FindWithTag("PlayerCam").GetComponent<AttachCam>();
        if (CS_uiManager == null)
            CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        if (CS_soundManager == null)
            CS_soundManager = GameObject.FindWithTag("SoundCenter").GetComponent<SoundManger>();
        if (CS_spawnManager == null)
            CS_spawnManager = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();

        GameObject GObj_joyStick = GameObject.FindWithTag("JoyStick_move");

        GameObject _GObj_UIParent = CS_uiManager.transform.parent.parent.gameObject;
        CS_playerCam.gameObject.SetActive(false);
        _GObj_UIParent.SetActive(false);
        CS_soundManager.gameObject.SetActive(false);
        CS_spawnManager.gameObject.SetActive(false);
        GObj_joyStick.SetActive(false);
        Trans_this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The agent is disabled so that the teleport below is not overridden by navigation. The order
    /// is: clear spawns, load the scene, place the player, re-enable the agent, clear again, wait 1
    /// second, then turn the camera back on and hide the loading page.
    /// </summary>
    IEnumerator Loading(string Str_name, Vector3 Vec3_pos, bool is_newGame, SceneType _type)// 로딩 화면으로 씬을 이동 초기화
    {
        NavMeshAgent_this.enabled = false;
        CS_soundManager.SettingOption(true);
        CS_soundManager.SoundCenter(AudioStateType.Effect_GateWay);

        yield return StartCoroutine(CS_spawnManager.AllClear());
        yield return StartCoroutine(CS_loadingPage.Loading(Str_name.ToString()));//로딩페이지 호출

        if (Trans_this.localPosition != Vec3_pos)
            Trans_this.localPosition = Vec3_pos;


        NavMeshAgent_this.enabled = true;
        yield return StartCoroutine(CS_spawnManager.AllClear());

        yield return new WaitForSeconds(1.0f);
        if (Cam_main != null)
            Cam_main.enabled = true;

        CS_loadingPage.Init();
        CS_uiManager.LoadingPage(false);
        CS_uiManager.DungeonCastle_Init();
       
        // For the title screen, the UI windows and player data are reset and the coroutine ends
        // without music or floor display.
        if (Str_name == "Title_select")
        {
            if (CS_superManager == null)
            {
                GameObject _GObj_superManager = GameObject.FindWithTag("SuperManager");
                if (_GObj_superManager != null)
                    CS_superManager = _GObj_superManager.GetComponent<PlayerInfo>();
            }

            if (CS_superManager != null)
                CS_superManager.SettingData_Enable(false);
            CS_uiManager.UINPCWIndow_Init();
            CS_uiManager.UIWindowOther_Init();
            CS_uiManager.UIWindow_Init();
            CS_uiManager.EventDungeon_Init();
            yield break;
        }
        else
        {
            // One frame is waited so that the newly loaded scene is running before the ad pause,
            // music and floor label apply.
            yield return null;

            if (LoadingADViewClick)
                CS_uiManager.PauseCenter(UIPauseType.LodingADView);

            // Scene types not listed, such as EventDungeon and DungeonCastle, leave the current
            // music playing.
            switch (_type)
            {
                case SceneType.Level_0_1_cave_Enter:
                case SceneType.Level_0_2_cave_Enter:
                case SceneType.Level_0_3_cave_Enter:
                case SceneType.Level_0_4_cave_Enter:
                case SceneType.Level_0_1_cave_Finish:
                case SceneType.Level_0_2_cave_Finish:
                case SceneType.Level_0_3_cave_Finish:
                case SceneType.Level_0_4_cave_Finish:
                    CS_soundManager.SoundCenter(AudioStateType.BGM_Cave);
                    break;
                case SceneType.Level_1_1_catacomb_Enter:
                case SceneType.Level_1_2_catacomb_Enter:
                case SceneType.Level_1_3_catacomb_Enter:
                case SceneType.Level_1_4_catacomb_Enter:
                case SceneType.Level_1_1_catacomb_Finish:
                case SceneType.Level_1_2_catacomb_Finish:
                case SceneType.Level_1_3_catacomb_Finish:
                case SceneType.Level_1_4_catacomb_Finish:
                    CS_soundManager.SoundCenter(AudioStateType.BGM_Catacomb);
                    break;
                case SceneType.Level_2_1_dungeon_Enter:
                case SceneType.Level_2_2_dungeon_Enter:
                case SceneType.Level_2_3_dungeon_Enter:
                case SceneType.Level_2_4_dungeon_Enter:
                case SceneType.Level_2_1_dungeon_Finish:
                case SceneType.Level_2_2_dungeon_Finish:
                case SceneType.Level_2_3_dungeon_Finish:
                case SceneType.Level_2_4_dungeon_Finish:
                    CS_soundManager.SoundCenter(AudioStateType.BGM_Dungeon);
                    break;
                case SceneType.Home_Town:
                    CS_soundManager.SoundCenter(AudioStateType.BGM_Town);
                    break;

                case SceneType.Level_0_5_caveBoss_Enter:
                case SceneType.Level_1_5_catacombBoss_Enter:
                case SceneType.Level_2_5_dungeonBoss_Enter:
                    CS_soundManager.SoundCenter(AudioStateType.BGM_Boss);
                    break;
            }

            // The floor label is shown only for regular dungeon levels, not for town, boss or
            // event scenes.
            if (_type != SceneType.Home_Town &&
                _type != SceneType.EventDungeon &&
                _type != SceneType.Level_0_5_caveBoss_Enter &&
                _type != SceneType.Level_1_5_catacombBoss_Enter &&
                _type != SceneType.Level_2_5_dungeonBoss_Enter &&
                _type != SceneType.DungeonCastle)
            {
                CS_uiManager.View_dungeonFloor(_type);
            }
        }

        yield return StartCoroutine(CS_spawnManager.AllClear());
    }

    /// <summary>
    /// Scales from the base speed, so repeated calls do not compound, e.g. 0.2 gives 3.5 + 0.7 =
    /// 4.2. The navigation agent gets the same speed.
    /// </summary>
    public void Set_MoveSpeed(float f_addValue)
    {
        f_moveSpeed = f_moveSpeedBase + (f_moveSpeedBase * f_addValue);
        NavMeshAgent_this.speed = f_moveSpeed;
    }

    /// <summary>
    /// Adds a multiplier from the fast-cast upgrade level to f_addValue. Levels outside 0 to 9 use
    /// 1.30, and level 3 with f_addValue 0.1 gives 1.15. It does nothing until the UI manager has
    /// been found.
    /// </summary>
    public void Set_FastCast(float f_addValue)
    {
        if (CS_uiManager == null)
            return;

        float f_finalAdd = 0.0f;
        switch (CS_uiManager.Require_SkillUpgradeList(UISkillType.Passive_fastcast))
        {
            case 0: f_finalAdd = 1.01f; break;
            case 1: f_finalAdd = 1.01f; break;
            case 2: f_finalAdd = 1.02f; break;
            case 3: f_finalAdd = 1.05f; break;
            case 4: f_finalAdd = 1.06f; break;
            case 5: f_finalAdd = 1.08f; break;
            case 6: f_finalAdd = 1.10f; break;
            case 7: f_finalAdd = 1.12f; break;
            case 8: f_finalAdd = 1.16f; break;
            case 9: f_finalAdd = 1.22f; break;
            default: f_finalAdd = 1.30f; break;
        }

        Anim_this.SetFloat("f_skill_1_speed", f_addValue + f_finalAdd);
    }

    /// <summary>
    /// Creates a new copy of the level-up effect each call, parented at the player's origin.
    /// </summary>
    public void CharLVUP_Effect()
    {
        CS_soundManager.SoundCenter(AudioStateType.Effect_CharLVUp);
        Transform _Trans_effect = Instantiate(Trans_lvupEffect);
        _Trans_effect.parent = transform;
        _Trans_effect.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Called by Unity when particles hit the player. Knight breath damages through the UI.
    /// Enemy-tagged particles trigger the poison hit at most once per 0.5 seconds, gated by
    /// is_poisonJet, and those objects must carry Enemy_Attack.
    /// </summary>
    void OnParticleCollision(GameObject other)
    {
        if (other.CompareTag("KnightBoss_Breath")) //레이스보스 브레스
        {
            CS_uiManager.EnemyDamage(SpawnList.Enemy_BossKnight, EnemyClass.EClass_Hard);
        }
        else if (!is_poisonJet && other.CompareTag("Enemy"))
        {
            is_poisonJet = true;
            other.GetComponent<Enemy_Attack>().PlayerHit_PoisonJet();
            StartCoroutine(PoisonJet());
        }
    }
    /// <summary>
    /// Reopens the poison-hit gate after 0.5 seconds.
    /// </summary>
    IEnumerator PoisonJet()
    {
        yield return new WaitForSeconds(0.5f);
        is_poisonJet = false;
    }
    /// <summary>
    /// Only clears the spawns, waiting for that to finish.
    /// </summary>
    public void EventDungeonFail()
    {
        StartCoroutine(EventDungeonFail_Clear());
    }
    IEnumerator EventDungeonFail_Clear()
    {
        yield return StartCoroutine(CS_spawnManager.AllClear());

        yield return null;
    }

    /// <summary>
    /// A hit during a slow resets the elapsed time, which extends the slow to a full 5 seconds
    /// without halving the speed again. Every hit tints the character blue.
    /// </summary>
    public void IceAttack_Slow()
    {
        if (is_iceAttackSlow)
        {
            f_iceAttackSlowTime = 0;
        }
        else
        {
            is_iceAttackSlow = true;
            StartCoroutine(IceAttack_Slow_Effect());
        }

        Color_Change(Color.blue);
    }

    /// <summary>
    /// Halves the speed (3.5 becomes 1.75) and writes back the value captured at the start when 5
    /// seconds pass or the player stops playing. The tint returns to white, or to green while the
    /// UI reports poison.
    /// </summary>
    IEnumerator IceAttack_Slow_Effect()
    {
        float _f_MaxTime = 5f;
        float _prevSpeed = f_moveSpeed;
        f_moveSpeed = _prevSpeed / 2;

        while (is_iceAttackSlow)
        {
            f_iceAttackSlowTime += Time.deltaTime;
            yield return null;

            if (f_iceAttackSlowTime >= _f_MaxTime || !is_play)
                break;
        }
        f_moveSpeed = _prevSpeed;
        is_iceAttackSlow = false;
        f_iceAttackSlowTime = 0;

        if(!CS_uiManager.Check_PoisonAttack)
            Color_Change(Color.white);
        else
            Color_Change(Color.green);
    }

    public bool Check_IceAttackSlow
    {
        get { return is_iceAttackSlow; }
    }


    /// <summary>
    /// Sets the color of the shared character-image material that the slow and poison states use as
    /// a tint.
    /// </summary>
    public void Color_Change(Color _color)
    {
        Mat_CharImage.color = _color;
    }

    /// <summary>
    /// Read by Loading one frame after a non-title scene loads to decide whether to open the ad
    /// pause.
    /// </summary>
    public bool LoadingADViewClick
    {
        set { is_loadingADViewClick = value; }
        get { return is_loadingADViewClick; }
    }
    public bool Char_playState
    {
        get { return is_play; }
    }
}
