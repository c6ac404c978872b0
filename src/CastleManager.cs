/*
 * Runs a timed castle survival event. After a UI countdown, one coroutine counts the mission clock
 * down while another sends waves of a single enemy type to fixed spawn points. When the clock
 * reaches zero the event ends and reward boxes appear. ThisPlay is the shared stop signal: the
 * clock clears it, and every waiting or spawning loop checks it to end. Waves run one after
 * another, so they can share the GObj_effect slots.
 */
using UnityEngine;
using System.Collections;

public class CastleManager : Root_Common {

    public Transform[] Trans_SpawnAreas;

    Transform[,] Trans_SpawnPoint;

    int i_spawnPointMax;

    public Transform[] Trans_rewardItemBoxPos;

    bool is_play;
    public bool ThisPlay
    {
        get
        {
            return is_play;
        }

        set
        {
            is_play = value;
        }
    }


    PlayerControl CS_player;
    SpawnManager CS_spawnManager;
    UIManager CS_uiManager;

    int i_missionTime;

    SpawnList UseEnemyType;
    EnemyClass UseEnemyClass;

    float f_delayTime;

    /// <summary>
    /// Replaced in Awake by 15 empty slots, one per spawn point, which hold the spawn effects of
    /// the current wave.
    /// </summary>
    public GameObject[] GObj_effect;
    // Use this for initialization
    void Awake ()
    {
        i_spawnPointMax = 15;


        // Grid indexed as [area, point]. Each spawn area needs at least 15 children, and only the
        // first 15 in hierarchy order become spawn points.
        Trans_SpawnPoint = 
            new Transform[Trans_SpawnAreas.Length,i_spawnPointMax];

        for (int i = 0; i < Trans_SpawnAreas.Length; i++)
        {
            for (int j = 0; j < i_spawnPointMax; j++)
            {
                Trans_SpawnPoint[i,j] = Trans_SpawnAreas[i].GetChild(j)
                    .transform;
            }
        }

        i_missionTime = 300;


        UseEnemyType = SpawnList.Enemy_Minotaur_Spear;
        UseEnemyClass = EnemyClass.EClass_Easy;

        GObj_effect = new GameObject[i_spawnPointMax];
    }
	
	// Use this for initialization
	void Start ()
    {
        ThisPlay = true;

        if (CS_player == null)
        {
            CS_player = GameObject.FindWithTag("Player_")
                .GetComponent<PlayerControl>();
        }

        if(CS_spawnManager == null)
        {
            CS_spawnManager =
                GameObject.FindWithTag("SpawnCenter").
                GetComponent<SpawnManager>();
        }

        if(CS_uiManager == null)
        {
            CS_uiManager = GameObject.FindWithTag("UIManager").
                GetComponent<UIManager>();
        }

        StartCoroutine(EventDungeon_Play());
    }


    /// <summary>
    /// Waits f_time seconds, counting only time in which the player's Char_playState is true, and
    /// ends early once ThisPlay goes false. The check comes after the yield, so the wait lasts at
    /// least one frame even for zero.
    /// </summary>
    IEnumerator EventDungeon_Delay(float f_time)
    {
        while(ThisPlay)
        {
            if(CS_player.Char_playState)
            {
                f_time -= Time.deltaTime;
            }

            yield return null;

            if(f_time <= 0)
            {
                break;
            }
        }
    }

    IEnumerator EventDungeon_Play()
    {
        // Waits for the UI's 10-second start countdown, then starts the clock and the enemy waves
        // side by side.
        yield return StartCoroutine(CS_uiManager
            .DungeonStartTime(10));

        StartCoroutine(Castle_SuccessMission());
        StartCoroutine(Castle_Ordeal());


    }



    /// <summary>
    /// Adds up raw frame time, not paused by Char_playState, into whole seconds. Each second lowers
    /// i_missionTime and refreshes the UI, so a start value of 300 ends the event after about 300
    /// seconds.
    /// </summary>
    IEnumerator Castle_SuccessMission()
    {
        float _f_time = 0;

        CS_uiManager.IS_DungeonSurvival_ = true;
        CS_uiManager.Dungeon_Castle_SurvivalTime(i_missionTime);
        while (ThisPlay)
        {
            _f_time += Time.deltaTime;

            yield return null;

            if (_f_time >= 1)
            {
                _f_time = 0;

                i_missionTime -= 1;

                if(i_missionTime <= 0)
                {
                    // ThisPlay is cleared first so the wave and delay loops stop at their next
                    // check, before the reward boxes appear.
                    ThisPlay = false;
                    yield return null;

                    CS_player.EventDungeonFail();
                    CS_uiManager.IS_DungeonSurvival_ = false;

                    CS_uiManager.EventDungeon_UI_WaveEnd(true);

                    yield return null;


                    // Needs at least three reward positions: the epic box goes to index 1, with
                    // rare boxes at 0 and 2.
                    CS_spawnManager.Spwan_BossDrop(SpawnList.BossDropItemBox_Epic,
                        Trans_rewardItemBoxPos[1].position);
                    CS_spawnManager.Spwan_BossDrop(SpawnList.BossDropItemBox_Rare,
                        Trans_rewardItemBoxPos[0].position);
                    CS_spawnManager.Spwan_BossDrop(SpawnList.BossDropItemBox_Rare,
                        Trans_rewardItemBoxPos[2].position);

                    break;
                }
                CS_uiManager.Dungeon_Castle_SurvivalTime(i_missionTime);

            }


        }
    }



    /// <summary>
    /// Four fixed waves run at areas 1, 3, 6 and 7, so the scene needs at least eight areas. Then
    /// come a 10-second pause, four 30-tick random phases separated by pauses of 8, 6, 4 and 2
    /// seconds, and last a 300-tick random phase.
    /// </summary>
    IEnumerator Castle_Ordeal()
    {

        yield return StartCoroutine(SameEnemySpawnTool_Count(
            UseEnemyType,
            UseEnemyClass, false,
            1, 5, 1));

        yield return StartCoroutine(SameEnemySpawnTool_Count(
            UseEnemyType,
            UseEnemyClass, false,
            3, 3, 1));

        yield return StartCoroutine(SameEnemySpawnTool_Count(
            UseEnemyType,
            UseEnemyClass, false,
            6, 5, 1));
        
        yield return StartCoroutine(SameEnemySpawnTool_Count(
            UseEnemyType,
            UseEnemyClass, false,
            7, 3, 1));

        f_delayTime = 10;
        yield return StartCoroutine(EventDungeon_Delay(f_delayTime));
        if (!ThisPlay)
        {
            yield break;
        }

        // Set before the random phase but used for the pause after it; the same holds for 6, 4 and
        // 2 below.
        f_delayTime = 8;
        yield return StartCoroutine(Castle_OrdealRandomSpawn(30));
        if (!ThisPlay)
        {
            yield break;
        }

        yield return StartCoroutine(EventDungeon_Delay(f_delayTime));
        if (!ThisPlay)
        {
            yield break;
        }

        f_delayTime = 6;

        yield return StartCoroutine(Castle_OrdealRandomSpawn(30));
        if (!ThisPlay)
        {
            yield break;
        }

        yield return StartCoroutine(EventDungeon_Delay(f_delayTime));
        if (!ThisPlay)
        {
            yield break;
        }

        f_delayTime = 4;

        yield return StartCoroutine(Castle_OrdealRandomSpawn(30));
        if (!ThisPlay)
        {
            yield break;
        }

        yield return StartCoroutine(EventDungeon_Delay(f_delayTime));
        if (!ThisPlay)
        {
            yield break;
        }

        f_delayTime = 2;

        yield return StartCoroutine(Castle_OrdealRandomSpawn(30));
        if (!ThisPlay)
        {
            yield break;
        }

        yield return StartCoroutine(EventDungeon_Delay(f_delayTime));

        // Not waited on, but Castle_Ordeal ends here, so this phase still runs alone until
        // ThisPlay clears or its ticks run out.
        StartCoroutine(Castle_OrdealRandomSpawn(300));
        
    }

    /// <summary>
    /// Places an effect at each of the first i_spawnCount points of area i_spawnPosPartIndex, waits
    /// 1.5 seconds, returns the effects to the pool, then spawns one enemy per point. i_spawnCount
    /// must not exceed 15, the size of GObj_effect and of a grid row.
    /// </summary>
    IEnumerator SameEnemySpawnTool_Count(SpawnList _spawnType,
        EnemyClass _EClassType, bool is_stealth,
        int i_spawnPosPartIndex,int i_spawnCount,int i_speed)
    {
        if(CS_spawnManager == null)
        {
            CS_spawnManager =
                GameObject.FindWithTag("SpawnCenter").
                GetComponent<SpawnManager>();
        }

        int i = 0;

        for (i = 0; i < i_spawnCount; i++)
        {
            // The pool may give null; the enemy for that point still spawns, only without an
            // effect.
            GObj_effect[i] = CS_spawnManager.SpawnEffect_GObj();
            if (GObj_effect[i] != null)
            {
                GObj_effect[i].transform.position =
                    Trans_SpawnPoint[i_spawnPosPartIndex,i].position;
            }
        }



        float _f_time = 0;
        float _f_MaxTime = 1.5f;

        while (_f_time < _f_MaxTime)
        {
            _f_time += Time.deltaTime;
            yield return null;
        }

        for (i = 0; i < i_spawnCount; i++)
        {
            if (GObj_effect[i] != null)
            {

                CS_spawnManager.RestItem(SpawnList.Enemy_SpawnEffect,
                    GObj_effect[i]);

                GObj_effect[i] = null;
                
            }
        }

        // A wave still in its spawn effect when the castle ends does not come.
        if (!ThisPlay)
            yield break;

        for (i = 0; i < i_spawnCount; i++)
        {
            CS_spawnManager.Spawn(_spawnType, _EClassType,
            is_stealth, Trans_SpawnPoint[i_spawnPosPartIndex, i].position,
            i_speed,true,false);

        }
    }

    /// <summary>
    /// Each tick needs one second of active play and then waits for a whole random wave. Wave time
    /// is not counted, so 30 means 30 waves, at least about 2.5 seconds apart.
    /// </summary>
    IEnumerator Castle_OrdealRandomSpawn(float f_useTime)
    {
        float _f_time = 0;

        while(ThisPlay)
        {
            if(CS_player.Char_playState)
            {
                _f_time += Time.deltaTime;
            }
            yield return null;

            if(_f_time >= 1)
            {
                _f_time = 0;
                f_useTime -= 1;
                
                yield return StartCoroutine(SameEnemySpawnTool_Count(
            UseEnemyType,
            UseEnemyClass, false,
            Random_SpawnArea(), Random_SpawnCount(),
            Random_EnemySpeed()));

                if (f_useTime <= 0)
                {
                    break;
                }
            }
        }
    }
    
    /// <summary>
    /// The result picks a row of Trans_SpawnPoint.
    /// </summary>
    int Random_SpawnArea()
    {
        return iRand(Trans_SpawnAreas.Length - 1);
    }

    /// <summary>
    /// Raises any roll below 5 to 5, so a roll of 2 gives 5 and a roll of 9 gives 9.
    /// </summary>
    int Random_SpawnCount()
    {
        int _i_spawnCount = 0;
        _i_spawnCount = iRand(i_spawnPointMax - 1);

        if(_i_spawnCount < 5)
        {
            _i_spawnCount = 5;
        }
        return _i_spawnCount;
    }

    /// <summary>
    /// A roll below 70 gives speed 1, a roll from 70 to 89 gives 2, and 90 or more gives 3; for
    /// example, a roll of 75 gives 2.
    /// </summary>
    int Random_EnemySpeed()
    {
        int _i_speedRoll = iRand(100);

        if(_i_speedRoll < 70)
        {
            return 1;
        }
        else if(_i_speedRoll >= 70 && _i_speedRoll <90)
        {
            return 2;
        }
        else
        {
            return 3;
        }
    }
}
