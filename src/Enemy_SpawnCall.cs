/*
 * Spawns one configured enemy at its own position after a 1.5-second spawn effect. When
 * i_reSpawnCount is not 1, it keeps spawning every few seconds until the count is used up.
 * Spawning starts when an area calls Request_Spawn, or at Start when is_TEST_directSpwan is set.
 */
using UnityEngine;
using System.Collections;

public class Enemy_SpawnCall : Root_Common
{
    SpawnManager CS_spawnMaster;


    Transform Trans_this;


    /// <summary>
    /// 기본적으로 이넘클래스의 마지막 에너미 명시
    /// </summary>
    public SpawnList Spawn_EnemyList;    
    /// <summary>
    /// 에너미 타입, 이지
    /// 노멀, 하드, 보스
    /// </summary>
    public EnemyClass Spawn_EnemyClass;
    /// <summary>
    /// 잠복상태 여부 
    /// </summary>
    public bool is_Stealth;

    /// <summary>
    /// 사용자 스피드 설정, 설정하지 않으면 기본으로 
    /// 스포너 에서 설정한 스피드로 출력된다.
    /// </summary>
    public float f_setSpeed;
    /// <summary>
    /// 해당 에너미 인공지능 힘돌이, 해골만 적용되어있음
    /// </summary>
    public bool is_MagicProtectShield;

    /// <summary>
    /// 리스폰 타임
    /// </summary>
    float f_reSpawnTime;
    /// <summary>
    /// 리스폰 갯수
    /// </summary>
    public int i_reSpawnCount = 1;



    /// <summary>
    /// 라운드 서브 미션 여부 확인
    /// </summary>
    bool is_getState_subMission;





    public bool is_TEST_directSpwan;



    void Awake()
    {
        Trans_this = transform;
        // Renames the object after its enemy type.
        Trans_this.name =
            Spawn_EnemyList.ToString();


    }


    // Use this for initialization
    void Start()
    {

        if (CS_spawnMaster == null)
        {
            CS_spawnMaster = GameObject.FindWithTag("SpawnCenter")
                .GetComponent<SpawnManager>();
        }

        if(is_TEST_directSpwan)
        {
            Request_Spawn(false);
        }

    }



    public void Request_Spawn(bool is_subMission)
    {
        // Kept for every later respawn of this request, since SpawnEffect reads it on each spawn.
        is_getState_subMission = is_subMission;

        StartCoroutine(Request_Spawn_EffectAction());
    }

    IEnumerator Request_Spawn_EffectAction()
    {
        yield return StartCoroutine(SpawnEffect());

        if (i_reSpawnCount != 1)
        {
            StartCoroutine(ReSpawnSystem());
        }
        yield return null;
    }


    /// <summary>
    /// Waits 3 seconds, spawns again and repeats. With i_reSpawnCount of 3, the counter starts at 2
    /// and gives two respawns, three enemies in all. The counter is checked only after a respawn,
    /// so a value of 0 or below still gives one respawn.
    /// </summary>
    IEnumerator ReSpawnSystem()
    {
        f_reSpawnTime = 3;
        float _f_time = 0;
        int _i_reSpawnCount = i_reSpawnCount - 1;
        while (true)
        {
            _f_time += Time.deltaTime;
            yield return null;

            if (_f_time >= f_reSpawnTime)
            {

                yield return StartCoroutine(SpawnEffect());

                _i_reSpawnCount -= 1;

                if (_i_reSpawnCount <= 0)
                {
                    break;
                }

                // The timer restarts after the spawn, so the 1.5-second effect adds to the
                // 3-second gap.
                _f_time = 0;
            }

        }
    }




    IEnumerator SpawnEffect()
    {



        if (CS_spawnMaster == null)
        {
            CS_spawnMaster = GameObject.FindWithTag("SpawnCenter")
                .GetComponent<SpawnManager>();
        }

        GameObject _Gobj_effect = 
            CS_spawnMaster.SpawnEffect_GObj();

        if (_Gobj_effect != null)
        {
            _Gobj_effect.transform.position = Trans_this.position;

        }




        float _f_time = 0;
        float _f_MaxTime = 1.5f;

        while (_f_time < _f_MaxTime)
        {
            _f_time += Time.deltaTime;
            yield return null;
        }

        if (_Gobj_effect != null)
        {

            CS_spawnMaster.RestItem(SpawnList.Enemy_SpawnEffect,
                _Gobj_effect);
        }



        // The enemy spawns whether or not the pool gave an effect object.
        CS_spawnMaster.Spawn(Spawn_EnemyList, Spawn_EnemyClass,
            is_Stealth, Trans_this.position,
            f_setSpeed,is_getState_subMission,
            is_MagicProtectShield);


    }



}
