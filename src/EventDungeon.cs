/*
 * Runs a scripted event dungeon as a chain of Unity coroutines. After a UI countdown, ten waves of
 * five sub-waves each ask a spawn manager for enemies at points taken from a grid of spawn-area
 * children. A reward box drops after each wave, and the live enemy count is sent to a UI manager.
 * Awake must build the grid and counters before Start finds the managers and launches the run. The
 * ThisPlay flag is the shared stop signal: delays end at once when it clears, and the wave,
 * sub-wave and spawn steps check it before acting. Finishing every wave clears the flag itself and
 * reports success to the UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Root_Common;

public class EventDungeon : Root_Common
{
    /// <summary>
    /// Parent transforms whose first 15 children become spawn points. The spawn tables name areas 0
    /// through 8 and reward boxes always use area 4, so the run needs at least nine areas with at
    /// least fifteen children each.
    /// </summary>
    public Transform[] Trans_SpawnAreas;
    /// <summary>
    /// Filled in Awake as [area, point], so Trans_SpawnPoint[4, 6] is the seventh child of the
    /// fifth area. Every position this class spawns at, shows an effect at or drops a box at is
    /// read from this grid.
    /// </summary>
    private Transform[,] Trans_SpawnPoint;

    int[,] i_ItemBoxPoint;

    /// <summary>
    /// Points per area, fixed at 15 in Awake. It sizes the grid's second dimension and GObj_effect,
    /// and it caps group sizes in SameEnemySpawnTool_Count, so these three must agree.
    /// </summary>
    int i_spawnPointMax;

    /// <summary>
    /// The 13 s pause follows every sub-wave and comes once more after the tenth wave. The 20 s
    /// pause follows each wave's reward box.
    /// </summary>
    float f_subWaveDelayTime;
    float f_mainWaveDelayTime;

    /// <summary>
    /// Shared stop signal read by every loop in this class. Start sets it true, and the run clears
    /// it after the last wave. The public setter lets other code clear it too: that ends any
    /// running delay and the count display at once, and no further wave, sub-wave, spawn or reward
    /// starts.
    /// </summary>
    bool is_play;
    public bool ThisPlay
    {
        get { return is_play; }
        set { is_play = value; }
    }

    /// <summary>
    /// i_waveLV counts finished waves. It is 0 while the first wave runs and rises at the end of
    /// EventDungeon_Wave, so WaveRewardItemBox sees 1 to 10. i_subWaveLV runs 0 to 4 inside a wave
    /// and picks the case in each SpawnCenter_SubWave table.
    /// </summary>
    public int i_waveLV;
    public int i_subWaveLV;

    /// <summary>
    /// Ten waves of five sub-waves, fixed in Awake. SpawnCenter only has tables for waves 0 to 9,
    /// and each table only has cases 0 to 4. Raising either limit without adding cases runs
    /// sub-waves that spawn nothing but still pause 13 s.
    /// </summary>
    private int i_waveLVMAX;
    int i_subWaveLVMAX;

    /// <summary>
    /// Found by the SpawnCenter tag in Start when the Inspector left it empty. It places enemies,
    /// lends and takes back spawn-effect objects, and drops reward boxes.
    /// </summary>
    public SpawnManager CS_spawnManager;
    /// <summary>
    /// Private and not serialized, so Start always fills it by looking up the UIManager tag.
    /// </summary>
    UIManager CS_uiManager;

    /// <summary>
    /// Live enemy count shown on the UI, starting at 0 in Awake. Within this class it changes only
    /// through SummonEnemyCount: each accepted spawn adds one, and the result is kept at zero or
    /// above.
    /// </summary>
    public int i_spawnEnemyCount;

    /// <summary>
    /// Remaining time of the delay that is counting down. It can end slightly below zero because
    /// the last frame's deltaTime overshoots. For example, 0.01 s left minus a 0.0167 s frame
    /// leaves about -0.0067.
    /// </summary>
    public float temp_timedelay;

    /// <summary>
    /// Scratch slots for the spawn-effect objects of the group SameEnemySpawnTool_Count is showing.
    /// Awake replaces any Inspector value with 15 empty slots, one per point index.
    /// </summary>
    public GameObject[] GObj_effect;

    private void Awake()
    {
        // The loops call GetChild(0) to GetChild(14) on every area. An area with fewer than 15
        // children therefore fails here, before any wave can run. An area with more keeps only its
        // first 15 as points.
        i_spawnPointMax = 15;
        Trans_SpawnPoint = new Transform[Trans_SpawnAreas.Length, i_spawnPointMax];
        for (int i = 0; i < Trans_SpawnAreas.Length; i++)
        {
            for (int j = 0; j < i_spawnPointMax; j++)
            {
                Trans_SpawnPoint[i, j] = Trans_SpawnAreas[i].GetChild(j).transform;
            }
        }

        f_subWaveDelayTime = 13.0f;
        f_mainWaveDelayTime = 20.0f;

        // Both levels start at zero here. EventDungeon_Play resets i_waveLV again and
        // EventDungeon_Wave resets i_subWaveLV, so these values only matter before the run begins.
        i_waveLV = 0;
        i_subWaveLV = 0;

        i_waveLVMAX = 10;
        i_subWaveLVMAX = 5;

        i_spawnEnemyCount = 0;

        // Sized to the point count so that a group capped at 15 can keep one effect per point
        // index, 0 to 14.
        GObj_effect = new GameObject[i_spawnPointMax];
    }

    private void Start()
    {
        // The flag is raised before the coroutine starts so the first check in EventDungeon_Play
        // passes. Both managers must exist with their tags by now: FindWithTag returns null when
        // nothing matches, and the GetComponent call on it would then fail.
        ThisPlay = true;
        if (CS_spawnManager == null)
        {
            CS_spawnManager = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
        }
        if (CS_uiManager == null)
        {
            CS_uiManager = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        }
        // Only one run is started. EventDungeon_Play drives the whole stage, including the count
        // display it launches.
        StartCoroutine(EventDungeon_Play());
    }
    // 이벤트 이벤트 던전은 대충 총 10웨이브으로 공격성이 낮은 웨이브(소서 웨이브) 5개

    IEnumerator EventDungeon_Delay(float f_time)
    {
        // Counts f_time down by each frame's deltaTime and returns when it reaches zero or the
        // flag clears, whichever comes first. At a steady 60 frames per second, a 0.4 s delay ends
        // after about 24 frames (24 × 0.0167 ≈ 0.4). If ThisPlay is already false the body never
        // runs and the caller resumes at once. This is how a stop skips every remaining pause and
        // reaches the flag checks.
        while (ThisPlay)
        {
            f_time -= Time.deltaTime;
            temp_timedelay = f_time;
            yield return null;
            // The check comes after the yield. So a zero or negative f_time still waits one frame
            // while the flag is set.
            if (f_time <= 0)
            {
                break;
            }
        }
    }


    IEnumerator EventDungeon_Play()
    {
        // Resets the wave counter so the reward and table switches start from wave 0. Then it
        // waits out the UI manager's start countdown, called with 20, before anything spawns.
        i_waveLV = 0;
        yield return StartCoroutine(CS_uiManager.DungeonStartTime(20.0f));
        // Started without waiting, so the count display runs beside the waves. It stops on its own
        // when ThisPlay clears.
        StartCoroutine(SummonEnemyCount_view());
        int i;
        // Each pass runs one whole wave, drops its reward box and pauses 20 s. The pauses alone
        // come to 10 × (5 × 13 s + 20 s) + 13 s = 863 s. Spawn-effect waits and the start
        // countdown come on top.
        for (i = 0; i < i_waveLVMAX; i++)
        {
            // A stage stopped during a wave ends here; the wave itself stopped at its next
            // sub-wave or spawn.
            if (!ThisPlay)
            {
                yield break;
            }
            // The order matters. EventDungeon_Wave raises i_waveLV at its end, so
            // WaveRewardItemBox picks the box for the wave just finished: 1 after the first wave,
            // 10 after the last.
            yield return StartCoroutine(EventDungeon_Wave());
            yield return StartCoroutine(WaveRewardItemBox());
            yield return StartCoroutine(EventDungeon_Delay(f_mainWaveDelayTime));
        }

        // One more 13 s pause follows the tenth wave's 20 s pause before success is declared.
        yield return StartCoroutine(EventDungeon_Delay(f_subWaveDelayTime));

        // The flag is still set only if nothing stopped the stage during the run. Clearing it here
        // ends the count display loop. A stopped stage reports nothing from this method.
        if (ThisPlay)
        {
            ThisPlay = false;
            CS_uiManager.EventDungeon_UI_WaveEnd(true);
        }
    }
    IEnumerator EventDungeon_Wave()
    {
        // Runs five sub-waves in order. Each is shown on the UI, spawned from the current wave's
        // table and followed by a 13 s pause.
        i_subWaveLV = 0;
        int i;
        for (i = 0; i < i_subWaveLVMAX; i++)
        {
            // A stopped stage shows no further sub-wave, so its fail banner stays.
            if (!ThisPlay) yield break;
            // Shows a running sub-wave number from 1 to 50. For wave index 2 and sub-wave index 3
            // it is 2 × 5 + (3 + 1) = 14. The 5 matches i_subWaveLVMAX: with six sub-waves, wave 0
            // would show 1 to 6 and wave 1 would show 6 to 11, so 6 would appear twice.
            CS_uiManager.EventDungeon_UI_WaveLV(i_waveLV * 5 + (i_subWaveLV + 1));
            // SpawnCenter reads i_waveLV and i_subWaveLV, so neither may change until it returns.
            // The increment below runs only after the 13 s pause.
            yield return StartCoroutine(SpawnCenter());
            yield return StartCoroutine(EventDungeon_Delay(f_subWaveDelayTime));
            i_subWaveLV++;
        }
        // Reached only when all five sub-waves ran. A stop mid-wave leaves i_waveLV unchanged, and
        // the reward step and the wave loop then return on their flag checks before reading it.
        i_waveLV++;
    }

    IEnumerator WaveRewardItemBox()
    {
        // No box drops once the stage has stopped.
        if (!ThisPlay) yield break;


        // Keyed by i_waveLV after the wave's increment, so cases 1 to 10 map to the ten waves and
        // any other value drops nothing. Every box lands in area 4, at a different point each
        // wave. Waves 1 to 6 give Normal boxes, 7 to 9 give Rare and 10 gives Epic.
        switch (i_waveLV)
        {
            case 1:
                CS_spawnManager.Spwan_BossDrop(SpawnList.BossDropItemBox_Normal, Trans_SpawnPoint[4, 6].position);
                break;

            case 2:
                CS_spawnManager.Spwan_BossDrop(SpawnList.BossDropItemBox_Normal, Trans_SpawnPoint[4, 4].position);
                break;

            case 3:
                CS_spawnManager.Spwan_BossDrop(SpawnList.BossDropItemBox_Normal, Trans_SpawnPoint[4, 8].position);
                break;

            case 4:
                CS_spawnManager.Spwan_BossDrop(SpawnList.BossDropItemBox_Normal, Trans_SpawnPoint[4, 13].position);
                break;

            case 5:
                CS_spawnManager.Spwan_BossDrop(SpawnList.BossDropItemBox_Normal, Trans_SpawnPoint[4, 1].position);
                break;

            case 6:
                CS_spawnManager.Spwan_BossDrop(SpawnList.BossDropItemBox_Normal, Trans_SpawnPoint[4, 12].position);
                break;

            case 7:
                CS_spawnManager.Spwan_BossDrop(SpawnList.BossDropItemBox_Rare, Trans_SpawnPoint[4, 5].position);
                break;

            case 8:
                CS_spawnManager.Spwan_BossDrop(SpawnList.BossDropItemBox_Rare, Trans_SpawnPoint[4, 3].position);
                break;

            case 9:
                CS_spawnManager.Spwan_BossDrop(SpawnList.BossDropItemBox_Rare, Trans_SpawnPoint[4, 10].position);
                break;

            case 10:
                CS_spawnManager.Spwan_BossDrop(SpawnList.BossDropItemBox_Epic, Trans_SpawnPoint[4, 7].position);
                break;
        }
        // Waits one frame after the drop, so the 20 s pause begins on the next frame.
        yield return null;
    }




    ////////////////////////////////////////////////////////// 소환
    IEnumerator Call_Sapwn(SpawnList _spawnType, EnemyClass _EClassType, bool is_stealth, int i_spawnPosPartIndex, int i_posIndex, int i_speed)
    {
        // A stopped stage places no more enemies.
        if (!ThisPlay) yield break;
        // Places one enemy of the given type and class at one grid point, then shows a spawn
        // effect there for 1.5 s. When Spawn_return_BOOL returns false, nothing else happens: no
        // effect, no wait and no count. Callers await this, so each accepted spawn holds the
        // caller for the full 1.5 s. The wait does not check ThisPlay, so an enemy accepted just
        // before a stop is still counted.
        if (CS_spawnManager.Spawn_return_BOOL(_spawnType, _EClassType, is_stealth, Trans_SpawnPoint[i_spawnPosPartIndex, i_posIndex].position, i_speed, true))
        {
            if (CS_spawnManager == null)
            {
                CS_spawnManager = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
            }

            GameObject _GObj_spawnEffect;
            // The effect may come back null. Then positioning and hand-back are skipped, but the
            // 1.5 s wait and the count still happen.
            _GObj_spawnEffect = CS_spawnManager.SpawnEffect_GObj();
            if (_GObj_spawnEffect != null)
            {
                _GObj_spawnEffect.transform.position = Trans_SpawnPoint[i_spawnPosPartIndex, i_posIndex].position;
            }

            float _f_time = 0;
            float _f_MaxTime = 1.5f;
            // Adds each frame's deltaTime until 1.5 s have passed, which is about 90 frames at 60
            // frames per second.
            while (_f_time < _f_MaxTime)
            {
                _f_time += Time.deltaTime;
                yield return null;
            }

            if (_GObj_spawnEffect != null)
            {
                // Hands the effect back to the spawn manager under Enemy_SpawnEffect, the same key
                // this class uses for every effect it returns.
                CS_spawnManager.RestItem(SpawnList.Enemy_SpawnEffect, _GObj_spawnEffect);
            }

            // The count rises only after the effect ends. So the UI number trails the enemy's
            // arrival by up to 1.5 s, plus up to one 0.7 s display interval.
            SummonEnemyCount(1);
        }

    }

    /// <summary>
    /// / 정적 변수가 안되서 이렇게 처리해봄
    /// </summary>
    public void SummonEnemyCount(int i_addCount)
    {
        // Adds i_addCount, which may be negative, and clamps the result at zero. With a count of
        // 2, adding -3 gives -1, which is stored as 0. Every spawn path in this class passes 1.
        i_spawnEnemyCount += i_addCount;
        if (i_spawnEnemyCount < 0)
        {
            i_spawnEnemyCount = 0;
        }
    }

    IEnumerator SummonEnemyCount_view()
    {
        // Sends i_spawnEnemyCount to the UI once more than 0.7 s has built up. The timer then
        // restarts from zero instead of keeping the overshoot. At 60 frames per second, f_time
        // passes 0.7 on about the 43rd frame (43 × 0.0167 ≈ 0.717), so updates come roughly every
        // 0.72 s. The loop ends when ThisPlay clears, so no last update is sent after a stop.
        float f_time = 0f;
        // 이벤트 던전이 끝나지 않아서 일시적으로 doforever 제거
        while (ThisPlay)
        {
            f_time += Time.deltaTime;
            if (f_time > 0.7f)
            {
                f_time = 0f;
                // The UI gets the value as it stands at update time. Rises and falls between two
                // updates show only as their net result.
                CS_uiManager.EventDungeon_UI_SpawnCount(i_spawnEnemyCount);
            }
            yield return null;
        }
    }






    IEnumerator SpawnCenter()
    {
        // Picks the table for wave index 0 to 9, and each table picks its case from i_subWaveLV. A
        // wave index outside 0 to 9 matches no case, so the sub-wave spawns nothing and only the
        // one-frame yield below runs.
        switch (i_waveLV)
        {
            case 0:
                yield return StartCoroutine(SpawnCenter_SubWave_0());
                break;
            case 1:
                yield return StartCoroutine(SpawnCenter_SubWave_1());
                break;
            case 2:
                yield return StartCoroutine(SpawnCenter_SubWave_2());
                break;
            case 3:
                yield return StartCoroutine(SpawnCenter_SubWave_3());
                break;
            case 4:
                yield return StartCoroutine(SpawnCenter_SubWave_4());
                break;
            case 5:
                yield return StartCoroutine(SpawnCenter_SubWave_5());
                break;
            case 6:
                yield return StartCoroutine(SpawnCenter_SubWave_6());
                break;
            case 7:
                yield return StartCoroutine(SpawnCenter_SubWave_7());
                break;
            case 8:
                yield return StartCoroutine(SpawnCenter_SubWave_8());
                break;
            case 9:
                yield return StartCoroutine(SpawnCenter_SubWave_9());
                break;
        }
        yield return null;
    }


    void SameEnemySpawnTool(SpawnList _spawnType, EnemyClass _EClassType, bool is_stealth, int i_speed)
    {
        // A random result of 4 is turned into 0, so this picker never lands on area 4. Area 4 is
        // the one the reward boxes and the opening skull line use.
        int i_spawnAreaIndex = iRand(Trans_SpawnAreas.Length - 1); // 높이

        if (i_spawnAreaIndex == 4)
        {
            i_spawnAreaIndex = 0;
        }

        // The enemy count is random but raised to at least 7. The loop counter is also the point
        // index, so the count must stay at or below the 15 points an area holds.
        int i_count = iRand(i_spawnPointMax); // 몇마리?

        if (i_count < 7)
        {
            i_count = 7;
        }
        int i;
        // Each Call_Sapwn is started without waiting. All spawns and their 1.5 s effects run side
        // by side, and the method returns at once, unlike the awaited calls in the tables.
        for (i = 0; i < i_count; i++)
        {
            StartCoroutine(Call_Sapwn(
                    _spawnType,
                    _EClassType,
                    is_stealth,
                    i_spawnAreaIndex,
                    i,
                    i_speed
                    ));
        }
    }
    /// <summary>
    /// Works like the overload above, but the caller names the area, which may be 4. Enemies still
    /// fill points from 0 upward, at least 7 of them.
    /// </summary>
    void SameEnemySpawnTool(SpawnList _spawnType, EnemyClass _EClassType, bool is_stealth, int i_spawnPosPartIndex, int i_speed)
    {
        int i_count = iRand(i_spawnPointMax);
        if (i_count < 7)
        {
            i_count = 7;
        }


        int i;
        for (i = 0; i < i_count; i++)
        {
            // Point i of the given area. With a count of 9, points 0 to 8 get one enemy each.
            StartCoroutine(Call_Sapwn(
                    _spawnType,
                    _EClassType,
                    is_stealth,
                    i_spawnPosPartIndex,
                    i,
                    i_speed
                    ));
        }

    }


    /// <summary>
    /// Spawns a group at points 0 to i_spawnCount - 1 of one area in three steps. It shows an
    /// effect at each point, waits 1.5 s and takes the effects back, then spawns. Unlike
    /// SameEnemySpawnTool there is no minimum count. A count of zero or less shows and spawns
    /// nothing but still waits 1.5 s. The spawn manager is looked up again if the reference has
    /// become null.
    /// </summary>
    IEnumerator SameEnemySpawnTool_Count(SpawnList _spawnType, EnemyClass _EClassType, bool is_stealth, int i_spawnPosPartIndex, int i_spawnCount, int i_speed)
    {
        if (CS_spawnManager == null)
        {
            CS_spawnManager = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
        }
        // Counts above 15 are cut to 15, which keeps indices inside the grid and GObj_effect. The
        // 17 asked for in SubWave_9 becomes 15.
        if (i_spawnCount > i_spawnPointMax)
        {
            i_spawnCount = i_spawnPointMax;
        }

        int i;
        for (i = 0; i < i_spawnCount; i++)
        {
            // Effects go into the shared GObj_effect slots. Every call in this class awaits the
            // previous group before starting the next, so only one group holds the slots at a
            // time.
            GObj_effect[i] = CS_spawnManager.SpawnEffect_GObj();

            if (GObj_effect[i] != null)
            {
                GObj_effect[i].transform.position = Trans_SpawnPoint[i_spawnPosPartIndex, i].position;
            }
            // 같은 몹 스폰하기 전에 시작모습
        }

        float _f_time = 0;
        float _f_MaxTime = 1.5f;
        // This 1.5 s wait runs even after a stop, so the effects are handed back below before the
        // flag check.
        while (_f_time < _f_MaxTime)
        {

            _f_time += Time.deltaTime;
            yield return null;
        }

        for (i = 0; i < i_spawnCount; i++)
        {
            if (GObj_effect[i] != null)
            {
                // Each slot is emptied after its effect is returned, so a later, smaller group
                // never sees an effect from this one.
                CS_spawnManager.RestItem(SpawnList.Enemy_SpawnEffect, GObj_effect[i]);
                GObj_effect[i] = null;
            }
        }

        // A group still in its spawn effect when the stage stops does not come.
        if (!ThisPlay)
            yield break;

        // All spawns of the group are requested in one frame, one per point. Only accepted ones
        // raise the count, so a group of 10 with 3 refusals adds 7.
        for (i = 0; i < i_spawnCount; i++)
        {
            if (CS_spawnManager.Spawn_return_BOOL(_spawnType, _EClassType, is_stealth, Trans_SpawnPoint[i_spawnPosPartIndex, i].position, i_speed, true))
            {
                SummonEnemyCount(1);
            }
        }

    }

    /// <summary>
    /// Same three steps as the overload above. The area is random, with 4 turned into 0, and is
    /// picked once, so the whole group shares one area. Only a few groups in the first two wave
    /// tables use this overload; later tables always name the area.
    /// </summary>
    IEnumerator SameEnemySpawnTool_Count(SpawnList _spawnType, EnemyClass _EClassType, bool is_stealth, int i_spawnCount, int i_speed)
    {
        if (CS_spawnManager == null)
        {
            CS_spawnManager = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
        }
        if (i_spawnCount > i_spawnPointMax)
        {
            i_spawnCount = i_spawnPointMax;
        }

        // The area is chosen before any effect appears, so the effects and the enemies use the
        // same points.
        int i_spawnArea = iRand(Trans_SpawnAreas.Length - 1);
        if (i_spawnArea == 4)
        {
            i_spawnArea = 0;
        }

        int i;
        for (i = 0; i < i_spawnCount; i++)
        {
            GObj_effect[i] = CS_spawnManager.SpawnEffect_GObj();

            if (GObj_effect[i] != null)
            {
                GObj_effect[i].transform.position = Trans_SpawnPoint[i_spawnArea, i].position;
            }
            // 같은 몹 스폰하기 전에 시작모습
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
                CS_spawnManager.RestItem(SpawnList.Enemy_SpawnEffect, GObj_effect[i]);
                GObj_effect[i] = null;
            }
        }

        // A group whose effects were showing when the stage stopped does not spawn.
        if (!ThisPlay)
            yield break;

        for (i = 0; i < i_spawnCount; i++)
        {
            // Reads the same area and point as the matching effect, so each enemy appears exactly
            // where its effect stood.
            if (CS_spawnManager.Spawn_return_BOOL(_spawnType, _EClassType, is_stealth, Trans_SpawnPoint[i_spawnArea, i].position, i_speed, true))
            {
                SummonEnemyCount(1);
            }
        }
    }

    /// <summary>
    /// Table for wave index 0, UI sub-waves 1 to 5. Every group is Easy except one Normal group,
    /// and every speed is 2.
    /// </summary>
    IEnumerator SpawnCenter_SubWave_0()
    {
        switch (i_subWaveLV)
        {
            // The only case that places single enemies one at a time with Call_Sapwn, 31 in all.
            // That is 13 skulls in area 4, 4 archers each in areas 1 and 7, and 5 mages each in
            // areas 3 and 5. Each accepted spawn holds the sequence 1.5 s, so if all succeed this
            // takes about 31 × 1.5 = 46.5 s before the 13 s pause.
            case 0:
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 0, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 1, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 2, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 3, 2));

                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 8, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 9, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 14, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 13, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 12, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 11, 2));

                // After these three, points 4 and 10 are the only ones of area 4 left without a
                // skull.
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 6, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 5, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 7, 2));

                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Easy, false, 1, 12, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Easy, false, 1, 13, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Easy, false, 1, 14, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Easy, false, 1, 10, 2));

                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Easy, false, 7, 0, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Easy, false, 7, 1, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Easy, false, 7, 2, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Easy, false, 7, 4, 2));

                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Easy, false, 3, 2, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Easy, false, 3, 3, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Easy, false, 3, 8, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Easy, false, 3, 9, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Easy, false, 3, 14, 2));

                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Easy, false, 5, 0, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Easy, false, 5, 5, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Easy, false, 5, 6, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Easy, false, 5, 11, 2));
                yield return StartCoroutine(Call_Sapwn(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Easy, false, 5, 12, 2));
                break;

            case 1:
                // Two groups of 7 at points 0 to 6 of areas 0 and 8. This takes at least 2 × 1.5 s
                // + 0.4 s = 3.4 s before the sub-wave pause.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 0, 7, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 8, 7, 2));
                break;

            case 2:
                // Three groups of 10, 30 enemies requested, with the archers last, in area 3.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 2, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 6, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Easy, false, 3, 10, 2));
                break;

            case 3:
                // Four skull groups go through areas 1, 3, 5 and 7, then archers come at a random
                // area. Five groups and four 0.4 s gaps take at least 5 × 1.5 + 4 × 0.4 = 9.1 s.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 1, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 3, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 5, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 7, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Easy, false, 10, 2));
                break;

            case 4:
                // Five groups of 15, 75 requested, each filling every point of its area. Three
                // groups pick random areas, so one may follow another into the same area.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 1, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 7, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Easy, false, 15, 2));
                break;
        }
        // Every table ends with this one-frame yield. An i_subWaveLV that matches no case still
        // returns to SpawnCenter a frame later, with nothing spawned.
        yield return null;
    }
    /// <summary>
    /// Table for wave index 1, UI sub-waves 6 to 10. Normal classes become common and speed 3 first
    /// appears. The last case brings the first Hard skulls and the first mummies.
    /// </summary>
    IEnumerator SpawnCenter_SubWave_1()
    {
        switch (i_subWaveLV)
        {
            case 0:
                // Only this first group names its area, area 4. The other three groups here pick
                // theirs at random.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Normal, false, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Normal, false, 10, 2));
                break;

            case 1:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 0, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 7, 7, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                // No pause comes between this group and the next. The second group's effects
                // appear as soon as the first group has spawned.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 2, 7, 2));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 3, 10, 3));
                break;

            case 2:

                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 1, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 4, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 3, 7, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 7, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Normal, false, 5, 5, 2));
                break;

            case 3:

                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 7, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 8, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Normal, false, 0, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Normal, false, 2, 8, 3));
                break;

            case 4:
                // Every group in this case takes a random area: five groups of 10, 50 requested.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Normal, false, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Normal, false, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Hard, false, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Easy, false, 10, 2));
                break;
        }
        yield return null;
    }
    /// <summary>
    /// Table for wave index 2, UI sub-waves 11 to 15, where type A zombies first appear. From here
    /// on every group names its area, so the random picker is no longer used.
    /// </summary>
    IEnumerator SpawnCenter_SubWave_2()
    {
        switch (i_subWaveLV)
        {
            case 0:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Easy, false, 0, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Hard, false, 1, 8, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, 3, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 2, 15, 3));
                break;

            case 1:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 6, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 8, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 1, 7, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Hard, false, 3, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Easy, false, 7, 10, 2));
                break;

            case 2:
                // The mage and skull groups near the end run back to back in areas 8 and 3. The
                // case ends with a 0.4 s pause, which adds to the 13 s sub-wave pause.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Easy, false, 3, 12, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Easy, false, 5, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 0, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 8, 5, 3));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 3, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                break;

            case 3:
                // 13 zombies fill points 0 to 12 of area 0. The case totals 13 + 10 + 12 + 5 + 10
                // = 50 requested.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Easy, false, 0, 13, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Easy, false, 3, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Easy, false, 5, 12, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Easy, false, 2, 5, 2));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Hard, false, 1, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                break;
            case 4:
                // Speed 4 appears for the first time, on the archers and zombies. The case
                // requests 15 + 15 + 12 + 5 + 10 = 57.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Hard, false, 0, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 6, 15, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 7, 12, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Easy, false, 3, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Easy, false, 5, 10, 2));
                break;
        }
        yield return null;
    }
    /// <summary>
    /// Table for wave index 3, UI sub-waves 16 to 20. Sword and poison skulls and type B zombies
    /// join, and each case grows to five to seven groups.
    /// </summary>
    IEnumerator SpawnCenter_SubWave_3()
    {
        switch (i_subWaveLV)
        {
            case 0:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 0, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Easy, false, 1, 7, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 2, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Easy, false, 5, 5, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                // Area 6 gets two groups in a row: 10 skulls, then 7 zombies on points 0 to 6
                // again. The zombies spawn at least 0.4 + 1.5 = 1.9 s after the skulls.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Normal, false, 6, 7, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Easy, false, 7, 7, 2));
                break;

            case 1:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Easy, false, 1, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 3, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Easy, false, 8, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 6, 7, 4));
                break;

            case 2:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Easy, false, 7, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 8, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Easy, false, 6, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Normal, false, 1, 8, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 7, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                // 15 mummies take every point of area 2.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Easy, false, 2, 15, 2));
                break;

            case 3:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Easy, false, 3, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Normal, false, 5, 5, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 0, 8, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Easy, false, 2, 7, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 8, 7, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 6, 5, 4));
                break;
            case 4:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Easy, false, 1, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Easy, false, 7, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 0, 7, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Normal, false, 8, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Normal, false, 3, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Normal, false, 5, 5, 2));
                break;
        }
        yield return null;
    }
    /// <summary>
    /// Table for wave index 4, UI sub-waves 21 to 25. It is mostly Normal class, and Hard skulls
    /// appear only in case 2.
    /// </summary>
    IEnumerator SpawnCenter_SubWave_4()
    {
        switch (i_subWaveLV)
        {
            case 0:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Normal, false, 0, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Normal, false, 1, 7, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Normal, false, 2, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Normal, false, 5, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Normal, false, 8, 10, 2));
                break;

            case 1:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Normal, false, 0, 7, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Easy, false, 1, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Normal, false, 2, 4, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 7, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Normal, false, 5, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Normal, false, 8, 10, 2));
                break;

            case 2:
                // Eight groups and seven gaps take at least 8 × 1.5 + 7 × 0.4 = 14.8 s. The last
                // group is only 2 skulls, which this spawner allows because it sets no minimum.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Easy, false, 0, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Normal, false, 1, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Normal, false, 2, 5, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Normal, false, 5, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Normal, false, 8, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Normal, false, 3, 5, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Hard, false, 6, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Hard, false, 7, 2, 4));
                break;
            case 3:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Easy, false, 0, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Normal, false, 1, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Normal, false, 2, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Normal, false, 5, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Normal, false, 8, 7, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                // The closing group of 2 poison skulls reuses area 3, at points 0 and 1.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Normal, false, 3, 2, 4));
                break;
            case 4:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Easy, false, 0, 7, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Normal, false, 1, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Normal, false, 2, 7, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Normal, false, 5, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Normal, false, 8, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Normal, false, 3, 7, 4));
                break;
        }
        yield return null;
    }
    /// <summary>
    /// Table for wave index 5, UI sub-waves 26 to 30. Type C zombies join in groups of 2 or 3 at
    /// speed 4 or 5, alongside Hard skulls, archers, mages and mummies.
    /// </summary>
    IEnumerator SpawnCenter_SubWave_5()
    {
        switch (i_subWaveLV)
        {
            case 0:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Hard, false, 0, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Normal, false, 3, 3, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Normal, false, 6, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Normal, false, 2, 7, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Hard, false, 5, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                // These two groups share area 8 and run back to back. First 2 zombies take points
                // 0 and 1, then 3 skulls take points 0 to 2 once the zombies have spawned.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Easy, false, 8, 2, 4));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Hard, false, 8, 3, 4));
                break;

            case 1:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Normal, false, 6, 2, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Hard, false, 7, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Easy, false, 8, 3, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 0, 13, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Hard, false, 1, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 3, 10, 4));
                break;

            case 2:

                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Easy, false, 0, 3, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                // The only speed 5 in this table, on 3 type C zombies in area 6.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Easy, false, 6, 3, 5));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Easy, false, 5, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Hard, false, 1, 7, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Normal, false, 7, 10, 3));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 7, 15, 3));

                break;
            case 3:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Hard, false, 1, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Normal, false, 7, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Easy, false, 3, 3, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 0, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 6, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 2, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 8, 5, 3));
                break;
            case 4:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Poison, EnemyClass.EClass_Hard, false, 0, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Normal, false, 3, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Normal, false, 6, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Normal, false, 2, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                // 2 Hard mummies at speed 4 on points 0 and 1 of area 5.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Hard, false, 5, 2, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Easy, false, 8, 3, 4));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                break;
        }
        yield return null;
    }
    /// <summary>
    /// Table for wave index 6, UI sub-waves 31 to 35. All three plain orc types appear, starting
    /// with 5 Easy type A orcs in area 8 in case 0. Finishing this wave makes i_waveLV 7, which
    /// drops the first Rare box.
    /// </summary>
    IEnumerator SpawnCenter_SubWave_6()
    {
        switch (i_subWaveLV)
        {
            case 0:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Hard, false, 0, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Easy, false, 1, 3, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Hard, false, 2, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA, EnemyClass.EClass_Easy, false, 8, 5, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 6, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 7, 10, 4));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 15, 2));
                break;

            case 1:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA, EnemyClass.EClass_Easy, false, 0, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Easy, false, 1, 3, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Hard, false, 2, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB, EnemyClass.EClass_Easy, false, 8, 5, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 6, 7, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Normal, false, 7, 10, 3));
                break;

            case 2:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA, EnemyClass.EClass_Easy, false, 0, 5, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                // Speed 5 again, on 3 type C zombies in area 1.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Easy, false, 1, 3, 5));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB, EnemyClass.EClass_Easy, false, 8, 7, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_Mage, EnemyClass.EClass_Easy, false, 6, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Normal, false, 7, 15, 2));
                break;
            case 3:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA, EnemyClass.EClass_Easy, false, 0, 5, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB, EnemyClass.EClass_Easy, false, 8, 7, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_Mage, EnemyClass.EClass_Easy, false, 6, 7, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Hard, false, 7, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Normal, false, 2, 5, 4));
                break;
            case 4:
                // Orcs lead this case: four orc groups and one orc mage group, 7 + 10 + 5 + 10 +
                // 10 = 42 orcs requested, then 7 skulls.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA, EnemyClass.EClass_Easy, false, 0, 7, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA, EnemyClass.EClass_Easy, false, 8, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB, EnemyClass.EClass_Easy, false, 2, 5, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB, EnemyClass.EClass_Easy, false, 6, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_Mage, EnemyClass.EClass_Easy, false, 3, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 5, 7, 4));
                break;
        }
        yield return null;
    }
    /// <summary>
    /// Table for wave index 7, UI sub-waves 36 to 40. Finishing it makes i_waveLV 8, which drops
    /// another Rare box.
    /// </summary>
    IEnumerator SpawnCenter_SubWave_7()
    {
        switch (i_subWaveLV)
        {
            case 0:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA, EnemyClass.EClass_Normal, false, 3, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB, EnemyClass.EClass_Normal, false, 6, 7, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Hard, false, 2, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Normal, false, 5, 3, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Hard, false, 6, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_Mage, EnemyClass.EClass_Normal, false, 0, 5, 3));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Hard, false, 6, 10, 3));
                break;

            case 1:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Hard, false, 0, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Hard, false, 7, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Hard, false, 1, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                // 2 type C zombies at speed 5 on points 0 and 1 of area 5.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Normal, false, 5, 2, 5));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Normal, false, 8, 2, 4));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Normal, false, 6, 10, 4));
                break;

            case 2:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA, EnemyClass.EClass_Normal, false, 3, 13, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Hard, false, 6, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Hard, false, 2, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Normal, false, 5, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                // Mace orcs appear here for the first time, and axe orcs two groups later, 5 each
                // in areas 0 and 8.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA_Mace, EnemyClass.EClass_Easy, false, 0, 5, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Hard, false, 6, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB_Axe, EnemyClass.EClass_Easy, false, 8, 5, 2));
                break;
            case 3:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA_Mace, EnemyClass.EClass_Easy, false, 0, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB_Axe, EnemyClass.EClass_Easy, false, 8, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_Mage, EnemyClass.EClass_Normal, false, 3, 7, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Normal, false, 6, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 1, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 5, 15, 4));
                break;
            case 4:
                // Eight groups of 10, 80 requested, taking at least 8 × 1.5 + 7 × 0.4 = 14.8 s.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA_Mace, EnemyClass.EClass_Easy, false, 0, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB_Axe, EnemyClass.EClass_Easy, false, 8, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_Mage, EnemyClass.EClass_Normal, false, 3, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Normal, false, 6, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 1, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 5, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 6, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 7, 10, 4));
                break;
        }
        yield return null;
    }
    /// <summary>
    /// Table for wave index 8, UI sub-waves 41 to 45, mostly Hard class. Easy appears only once, on
    /// the type B orcs that close case 0.
    /// </summary>
    IEnumerator SpawnCenter_SubWave_8()
    {
        switch (i_subWaveLV)
        {
            case 0:
                // Three groups of 3 Hard type C zombies hit points 0 to 2 of areas 0, 7 and 2, at
                // least 1.9 s apart.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Hard, false, 0, 3, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Hard, false, 7, 3, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Hard, false, 2, 3, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Hard, false, 3, 7, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Hard, false, 6, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA, EnemyClass.EClass_Normal, false, 5, 7, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB, EnemyClass.EClass_Easy, false, 8, 10, 3));
                break;

            case 1:
                // Every group is Hard at speed 4: 5 + 7 + 10 + 10 + 10 = 42 requested.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_Mage, EnemyClass.EClass_Hard, false, 3, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_Mage, EnemyClass.EClass_Hard, false, 5, 7, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 6, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 7, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Hard, false, 8, 10, 4));
                break;

            case 2:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Hard, false, 2, 3, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Hard, false, 3, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeB, EnemyClass.EClass_Hard, false, 6, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 5, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 1, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull, EnemyClass.EClass_Hard, false, 7, 5, 4));
                break;
            case 3:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA, EnemyClass.EClass_Hard, false, 5, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA_Mace, EnemyClass.EClass_Normal, false, 0, 12, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB_Axe, EnemyClass.EClass_Normal, false, 8, 3, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB, EnemyClass.EClass_Hard, false, 1, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 7, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Hard, false, 3, 15, 3));
                break;
            case 4:
                // Eight groups, 10 + 7 + 15 + 7 + 15 + 10 + 13 + 15 = 92 requested, the most of
                // any case in this table.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA_Mace, EnemyClass.EClass_Normal, false, 0, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB, EnemyClass.EClass_Hard, false, 1, 7, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Hard, false, 7, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 3, 7, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB_Axe, EnemyClass.EClass_Normal, false, 5, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA, EnemyClass.EClass_Hard, false, 8, 10, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Hard, false, 2, 13, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Hard, false, 6, 15, 3));
                break;
        }
        yield return null;
    }
    /// <summary>
    /// Table for the last wave, index 9, UI sub-waves 46 to 50. Every group is Hard, and finishing
    /// the wave makes i_waveLV 10, which drops the Epic box.
    /// </summary>
    IEnumerator SpawnCenter_SubWave_9()
    {
        switch (i_subWaveLV)
        {
            case 0:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA_Mace, EnemyClass.EClass_Hard, false, 0, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB_Axe, EnemyClass.EClass_Hard, false, 5, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA, EnemyClass.EClass_Hard, false, 8, 7, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB, EnemyClass.EClass_Hard, false, 1, 10, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 7, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Hard, false, 2, 3, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Hard, false, 6, 15, 2));
                break;

            case 1:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA_Mace, EnemyClass.EClass_Hard, false, 0, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                // The axe orcs and the mummies that follow run back to back with no gap.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB_Axe, EnemyClass.EClass_Hard, false, 5, 15, 2));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Hard, false, 8, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                // Asks for 17 swords, more than an area holds. SameEnemySpawnTool_Count cuts this
                // to 15, points 0 to 14 of area 1.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Hard, false, 1, 17, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Hard, false, 7, 3, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 3, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 2, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Hard, false, 6, 15, 3));
                break;

            case 2:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA_Mace, EnemyClass.EClass_Hard, false, 0, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB_Axe, EnemyClass.EClass_Hard, false, 5, 8, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA_Mace, EnemyClass.EClass_Hard, false, 8, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Hard, false, 1, 5, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Hard, false, 7, 3, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 3, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 2, 13, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Hard, false, 6, 15, 2));
                break;
            case 3:
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA_Mace, EnemyClass.EClass_Hard, false, 0, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB_Axe, EnemyClass.EClass_Hard, false, 5, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA_Mace, EnemyClass.EClass_Hard, false, 8, 15, 2));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB_Axe, EnemyClass.EClass_Hard, false, 1, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Zombie_TypeC, EnemyClass.EClass_Hard, false, 7, 3, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Mage, EnemyClass.EClass_Hard, false, 3, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));


                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Archar, EnemyClass.EClass_Hard, false, 2, 15, 4));
                // This trailing 0.4 s pause adds to the 13 s sub-wave pause that follows.
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                break;
            case 4:
                // The closing sub-wave has eight groups, 10 + 10 + 10 + 15 + 10 + 10 + 10 + 15 =
                // 90 requested. Three of them are orc mage groups, in areas 7, 3 and 2.
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeA_Mace, EnemyClass.EClass_Hard, false, 0, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB_Axe, EnemyClass.EClass_Hard, false, 5, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Skull_Sword, EnemyClass.EClass_Hard, false, 8, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_TypeB_Axe, EnemyClass.EClass_Hard, false, 1, 15, 3));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_Mage, EnemyClass.EClass_Hard, false, 7, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_Mage, EnemyClass.EClass_Hard, false, 3, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Orc_Mage, EnemyClass.EClass_Hard, false, 2, 10, 4));
                yield return StartCoroutine(EventDungeon_Delay(0.4f));
                yield return StartCoroutine(SameEnemySpawnTool_Count(SpawnList.Enemy_Mummy, EnemyClass.EClass_Hard, false, 6, 15, 3));

                break;
        }
        // After this returns, EventDungeon_Wave still waits 13 s. EventDungeon_Play then drops the
        // Epic box and waits 20 s and 13 s more before declaring success.
        yield return null;
    }
}
