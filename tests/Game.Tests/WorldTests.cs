using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Walking the world: gates, scene loads, the hero's place, rooms and enemies.</summary>
    public abstract class WorldPlay : Play
    {
        protected void Goto(string name)
        {
            Assert.Equal("", Host.Goto(name));
            NoErrors();
        }

        /// <summary>Runs frames until the condition holds, failing after that many seconds.</summary>
        protected static void WaitUntil(Func<bool> done, float seconds, string what)
        {
            for (float t = 0; !done(); t += Engine.FrameStep)
            {
                Assert.True(t < seconds, "timed out waiting for " + what);
                Engine.Step();
                NoErrors();
            }
        }

        /// <summary>Waits for that scene to load and the loading page to finish (the music and floor come last).</summary>
        protected void Arrive(string scene)
        {
            WaitUntil(() => Application.loadedLevelName == scene, 5f, scene);
            Wait(1.2f);
        }

        /// <summary>Runs frames until the hero loses HP in one frame and answers how much (less that frame's regeneration).</summary>
        protected static float NextHit(float seconds)
        {
            for (float t = 0; t < seconds; t += Engine.FrameStep)
            {
                float hp = Hud.CharEnergy_HP;
                Engine.Step();
                NoErrors();
                if (Hud.CharEnergy_HP < hp - 0.5f) return hp - Hud.CharEnergy_HP;
            }
            Assert.Fail("no hit in " + seconds + " s");
            return 0;
        }

        /// <summary>
        /// Into cave 1 and into that room, the hero that far out from its first spawn point; answers
        /// the nearest enemy once they are there.
        /// </summary>
        protected Enemy_NavMeshMove IntoRoom(string room, float standOff)
        {
            Goto("GateWay");
            Arrive("cave1");
            Goto(room);
            Transform point = Find(room).GetComponentInChildren<Enemy_SpawnCall>().transform;
            Hero.transform.position = point.position + (point.position - Find(room).transform.position).normalized * standOff;
            WaitUntil(() => Enemies.Length > 0, 2f, "the room's enemies");
            return Enemies.OrderBy(e => Vector3.Distance(e.transform.position, HeroAt)).First();
        }

        /// <summary>The stick angle (clockwise from up) that turns the hero toward that point.</summary>
        protected static string Toward(Vector3 at)
        {
            Vector3 to = at - HeroAt;
            return (Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg - 90f).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>A tap on the listed floor button with that number.</summary>
        protected static void TapFloor(int floor)
        {
            GateWayItem item = UnityEngine.Object.FindObjectsOfType<GateWayItem>().Single(i => i.FloorIndex == floor);
            item.SendMessage("OnClick");
            Engine.Step();
            NoErrors();
        }

        /// <summary>The pieces of meshes that have broken apart (MeshExploder).</summary>
        protected static GameObject[] Fragments() => UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name.EndsWith(" Fragments")).ToArray();

        protected static Vector3 HeroAt => Hero.transform.position;
        protected static string Music => GameObject.FindWithTag("SoundCenter").GetComponent<AudioSource>().clip.name;
        protected static Enemy_NavMeshMove[] Enemies => UnityEngine.Object.FindObjectsOfType<Enemy_NavMeshMove>();
        protected static GameObject[] Effects => UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject)
            .Where(g => g.name == "Enemy_SpawnEffect(Clone)").ToArray();

        protected static void Near(Vector3 expected, Vector3 actual, float within = 0.01f) =>
            Assert.True(Vector3.Distance(expected, actual) <= within, $"expected {expected}, was {actual}");
    }

    /// <summary>Scene travel, the Town gateway and its floor list, spawn rooms.</summary>
    public class WorldTests : WorldPlay
    {
        static string[] FloorsListed => UnityEngine.Object.FindObjectsOfType<GateWayItem>().Select(i => i.UILabel_floor.text).OrderBy(int.Parse).ToArray();

        [Fact]
        public void Gateway_WithNoFloorSeenGoesStraightToCaveOne_AndTheFloorsGatesLeadOn()
        {
            NewGame();
            Goto("GateWay");
            Assert.Null(Find("GateWayWindow"));
            Arrive("cave1");
            Near(new Vector3(13, 0, -1), HeroAt);
            Assert.Equal("BGM_Cave", Music);
            Assert.Equal("1", Label("UI_floor"));
            Assert.Equal(0, Hud.LastHaveSeen);
            Wait(1f);
            Assert.Null(Find("UI_floor"));

            Goto("GateWay_Next");
            Arrive("cave2");
            Near(new Vector3(12, 0, 1), HeroAt);
            Assert.Equal("2", Label("UI_floor"));
            Assert.Equal(1, Hud.LastHaveSeen);

            Goto("GateWay_Back");
            Arrive("cave1");
            Near(new Vector3(200, 0, -10), HeroAt);
            Assert.Equal(1, Hud.LastHaveSeen);
            Goto("GateWay_Back");
            Arrive("Town");
            Near(new Vector3(35, 0, -7.4f), HeroAt);
            Assert.Equal("BGM_Town", Music);
        }

        [Fact]
        public void Gateway_ListsTheFloorsUpToTheFurthestSeenPlusOne_AndATapLoadsThatFloor()
        {
            File.WriteAllText(Path.Combine(SaveDir, "PlayerInfo_0.txt"), "SkillType=0\nLV=1\nLastSceneIndex=4\n");
            File.WriteAllText(Path.Combine(SaveDir, "PlayerInfo_1.txt"), "SkillType=1\nLV=1\nLastSceneIndex=1\n");
            Host.Start();
            Tap("Btn_GameStart");
            Tap("Slot0_Play");
            Wait(4f);
            Assert.Equal("Town", Application.loadedLevelName);

            Goto("GateWay");
            Assert.NotNull(Find("GateWayWindow"));
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, FloorsListed);
            // The list is one column: each floor's button 100 below the one before.
            Assert.All(UnityEngine.Object.FindObjectsOfType<GateWayItem>(), i => Assert.Equal(new Vector3(124, 380 - 100 * i.FloorIndex, -10), i.transform.localPosition));
            Assert.Null(GameObject.FindWithTag("JoyStick_L"));

            // Its exit leaves the list with no floor picked: the sticks are back and walk the hero off and on again.
            Tap("Btn_GateWayExit");
            Assert.Null(Find("GateWayWindow"));
            Assert.NotNull(GameObject.FindWithTag("JoyStick_L"));
            Assert.Equal("", Host.Do("left 90"));
            Wait(1f);
            Host.Do("left off");
            Assert.Equal("Town", Application.loadedLevelName);
            Goto("GateWay");
            TapFloor(5);
            Assert.Null(Find("GateWayWindow"));
            Arrive("catacomb1");
            Near(new Vector3(-54, 5, -34.5f), HeroAt);
            Assert.Equal("BGM_Catacomb", Music);
            Assert.Equal("5", Label("UI_floor"));

            // Back in Town an earlier floor is still listed and going there keeps the furthest seen.
            Goto("GateWay_Back");
            Arrive("Town");
            Goto("GateWay");
            Assert.Equal(5, FloorsListed.Length);
            TapFloor(2);
            Arrive("cave2");
            Near(new Vector3(12, 0, 1), HeroAt);
            Assert.Equal("BGM_Cave", Music);
            Assert.Equal("2", Label("UI_floor"));
            Assert.Equal(4, Hud.LastHaveSeen);
            Assert.Contains("LastSceneIndex=4", File.ReadAllText(Path.Combine(SaveDir, "PlayerInfo_0.txt")));

            // Through the title to slot 1, which has seen two floors: the list shows only those.
            Hud.Set_UIUpdateType(Root_Common.UIUpdateType.HP, -1000);
            Wait(1.5f);
            Tap("Btn_GoTitle");
            Wait(3f);
            Tap("Btn_GameStart");
            Tap("Slot1_Play");
            Wait(4f);
            Goto("GateWay");
            Assert.Equal(new[] { "1", "2" }, FloorsListed);
        }

        [Fact]
        public void SpawnRoom_EnteringShowsTheSpawnEffectsThenTheEnemies_OnlyOnce_AndRoomTwoRespawnsThemTwice()
        {
            NewGame();
            Goto("GateWay");
            Arrive("cave1");
            Vector3[] points = Find("Room_1").GetComponentsInChildren<Enemy_SpawnCall>().Select(c => c.transform.position).ToArray();
            Assert.Equal(3, points.Length);
            Assert.Empty(Enemies);

            Goto("Room_1");
            Assert.Equal(3, Effects.Length);
            Assert.All(points, p => Assert.Contains(Effects, e => Vector3.Distance(e.transform.position, p) < 0.01f));
            Assert.Empty(Enemies);
            Wait(1.5f);
            Assert.Empty(Effects);
            Assert.Equal(3, Enemies.Length);
            Assert.All(Enemies, e => Assert.Equal(Root_Common.SpawnList.Enemy_Skull, e.SpawnType));

            // The room fires once: walking out and in again spawns nothing more.
            Hero.transform.position += new Vector3(0, 0, 30);
            Wait(0.1f);
            Goto("Room_1");
            Wait(2f);
            Assert.Equal(3, Enemies.Length);

            // Room_2's two archers come back twice, 3 s after each spawn, with the hero gone or not.
            int Archers() => Enemies.Count(e => e.SpawnType == Root_Common.SpawnList.Enemy_Skull_Archar);
            Goto("Room_2");
            Hero.transform.position += new Vector3(0, 0, 60);
            Wait(1.6f);
            Assert.Equal(2, Archers());
            Wait(3f);
            Assert.Equal(2, Effects.Length);
            Assert.Equal(2, Archers());
            Wait(1.5f);
            Assert.Equal(4, Archers());
            Wait(4.5f);
            Assert.Equal(6, Archers());
            Wait(4.5f);
            Assert.Empty(Effects);
            Assert.Equal(6, Archers());
            Assert.Equal(9, Enemies.Length);
        }

        [Fact]
        public void LockedRoom_ShutsItsDoorUntilItsEnemiesAreDead()
        {
            NewGame();
            Goto("GateWay");
            Arrive("cave1");
            Assert.Null(Find("Door"));

            Goto("Room_Locked");
            Assert.NotNull(Find("Door"));
            Wait(1.6f);
            Assert.Equal(2, Enemies.Length);

            // The fire hero shoots each skull down with the right stick.
            for (int shots = 0; Enemies.Length > 0; shots++)
            {
                Assert.True(shots < 20, "the skulls outlived 20 shots");
                Assert.NotNull(Find("Door"));
                Enemy_NavMeshMove target = Enemies.OrderBy(e => Vector3.Distance(e.transform.position, HeroAt)).First();
                Assert.Equal("", Host.Stick("JoyStick_R", Toward(target.transform.position)));
                Wait(0.4f);
                Assert.Equal("", Host.Stick("JoyStick_R", "off"));
                Wait(0.6f);
            }
            Wait(0.1f);
            Assert.Null(Find("Door"));
        }
    }

    /// <summary>
    /// The event dungeon "tomb" and the castle survival. Both run for minutes of
    /// game time with up to 200 enemies, so the hero stands invincible (the fight is not under
    /// test) and the long stretches run at a coarser frame step.
    /// </summary>
    public class EventTests : WorldPlay
    {
        static UILabel Widget(string name) => Find(name).GetComponent<UILabel>();
        static bool Shown(string name) => Find(name) != null && Widget(name).enabled;

        /// <summary>Runs those steps in frames of 0.05 s, or of that length.</summary>
        static void Coarse(Action steps, float frame = 0.05f)
        {
            float keep = Engine.FrameStep;
            Engine.FrameStep = frame;
            try { steps(); }
            finally { Engine.FrameStep = keep; }
        }

        /// <summary>The hero's fireball reaching that enemy (the fight itself is SkillTests').</summary>
        static void Burn(Enemy_NavMeshMove enemy) =>
            enemy.Enemy_Hit(Hero.Trans_skills[(int)Root_Common.SkillName.FireBall]);

        [Fact]
        public void EventDungeon_CountsDownSpawnsWavesDropsARewardChestAndFailsAtAHundredEnemies()
        {
            NewGame();
            Goto("EventDungeonNPC");
            WaitUntil(() => Application.loadedLevelName == "tomb", 5f, "the tomb");
            Engine.Step();
            Engine.Step();
            Assert.True(Shown("UI_DungeonStartLimitTimeView"));
            Assert.Equal("20", Label("UI_DungeonStartLimitTimeView"));
            Hud.Invincible = true;
            EventDungeon dungeon = UnityEngine.Object.FindObjectOfType<EventDungeon>();
            Wait(10f);
            Assert.InRange(int.Parse(Label("UI_DungeonStartLimitTimeView")), 10, 11);
            Assert.Empty(Enemies);
            WaitUntil(() => !Shown("UI_DungeonStartLimitTimeView"), 10.5f, "the countdown");

            // Wave 1 starts: its number shows for a second, its single skulls come one by one.
            Assert.Equal("1", Label("UI_waveLV"));
            Wait(1.2f);
            Assert.Null(Find("UI_waveLV"));
            Wait(10f);
            Assert.InRange(Enemies.Length, 6, 8);
            // The count takes each skull in once its spawn effect is over, and is shown every 0.7 s.
            WaitUntil(() => Label("UI_spawnEnemyCount") == dungeon.i_spawnEnemyCount.ToString(), 1f, "the count");
            Assert.InRange(Enemies.Length - dungeon.i_spawnEnemyCount, 0, 1);
            Assert.False(Widget("UI_spawnEnemyCount").enabled);

            // The hero keeps the first four sub-waves down; from the fifth on they pile up.
            while (dungeon.i_subWaveLV < 4)
            {
                foreach (Enemy_NavMeshMove e in Enemies) Burn(e);
                Coarse(() => Wait(1f));
            }
            Coarse(() =>
            {
                WaitUntil(() => Enemies.Length >= 70, 20f, "seventy enemies");
                WaitUntil(() => Widget("UI_spawnEnemyCount").enabled, 1f, "the count's warning");

                // Wave 1 ends, with its reward chest at its place in the middle area.
                Vector3 chestPlace = Find("SpawnArea_4").transform.GetChild(6).position;
                WaitUntil(() => dungeon.i_waveLV == 1, 30f, "the end of wave 1");
                Wait(0.1f);
                FixItemBox chest = UnityEngine.Object.FindObjectsOfType<FixItemBox>().Single();
                Assert.Equal("BossDropItemBox_Normal(Clone)", chest.name);
                Near(chestPlace, chest.transform.position);

                // In wave 2 a hundred enemies start the 30 s fail countdown.
                WaitUntil(() => Shown("UI_eventDungeon_Fail_TimeCount"), 40f, "a hundred enemies");
                Assert.True(dungeon.i_spawnEnemyCount >= 100);
                Assert.Equal("30", Label("UI_eventDungeon_Fail_TimeCount"));
                float failing = Time.time;
                Assert.Null(Find("EventDungeon_Fail"));

                // At the countdown's end, mid-wave, the fail banner shows and the tomb is cleared.
                WaitUntil(() => Find("EventDungeon_Fail") != null, 32f, "the fail banner");
                Assert.InRange(Time.time - failing, 29.5f, 31.5f);
                Assert.Equal(1, dungeon.i_waveLV);
                Assert.InRange(dungeon.i_subWaveLV, 0, 3);
                Assert.Null(Find("EventDungeon_Success"));
                Assert.False(dungeon.ThisPlay);
                Wait(0.1f);
                Assert.Empty(Enemies);

                // The running wave stops there: no next sub-wave's number over the banner, no enemy more.
                Wait(1.5f);
                Assert.NotNull(Find("EventDungeon_Fail"));
                Assert.Null(Find("UI_waveLV"));
                Wait(20f);
                Assert.Empty(Effects);
                Assert.Empty(Enemies);
            });
        }

        [Fact]
        public void Castle_CountsDownSpawnsMinotaursAndAfterItsSurvivalTimeShowsSuccessAndDropsChests()
        {
            File.WriteAllText(Path.Combine(SaveDir, "PlayerInfo_0.txt"), "SkillType=0\nLV=1\nDungeonKey=1\n");
            Host.Start();
            Tap("Btn_GameStart");
            Tap("Slot0_Play");
            Wait(4f);
            Goto("AdsNPC");
            Tap("AD_Dungeon_Castle");
            WaitUntil(() => Application.loadedLevelName == "Castle_event", 5f, "the castle");
            Engine.Step();
            Engine.Step();
            Assert.Equal("10", Label("UI_DungeonStartLimitTimeView"));
            Hud.Invincible = true;
            Wait(9.5f);
            Assert.Empty(Enemies);
            Assert.False(Widget("UI_DungeonSurvivalTime").enabled);

            WaitUntil(() => Widget("UI_DungeonSurvivalTime").enabled, 1f, "the survival timer");
            Assert.Equal("300", Label("UI_DungeonSurvivalTime"));
            Wait(2f);
            Assert.Equal(5, Enemies.Length);
            Assert.All(Enemies, e => Assert.Equal(Root_Common.SpawnList.Enemy_Minotaur_Spear, e.SpawnType));

            Coarse(() => Wait(100f), 0.25f);
            Assert.InRange(int.Parse(Label("UI_DungeonSurvivalTime")), 195, 200);
            Assert.True(Enemies.Length > 50, "the minotaurs keep coming");
            Assert.Null(Find("EventDungeon_Success"));
            // The random phases' pauses shrink 8, 6, 4, 2 s; here the 6 s and 4 s ones, each with
            // the second to the next wave, and a fourth phase runs on to the end.
            var spells = new System.Collections.Generic.List<float>();
            float still = 0;
            Coarse(() =>
            {
                for (float t = 0; t < 200f; t += Engine.FrameStep)
                {
                    Engine.Step();
                    if (Effects.Length == 0) still += Engine.FrameStep;
                    else if (still > 0) { spells.Add(still); still = 0; }
                }
            }, 0.25f);
            NoErrors();
            Assert.Equal(new[] { 7f, 5f }, spells.Where(f => f > 2f));
            WaitUntil(() => Find("EventDungeon_Success") != null, 5f, "the success banner");
            Wait(0.1f);
            Vector3[] places = Enumerable.Range(0, 3).Select(i => Find("RewardPoint_" + i).transform.position).ToArray();
            FixItemBox[] chests = UnityEngine.Object.FindObjectsOfType<FixItemBox>();
            Assert.Equal(new[] { "BossDropItemBox_Epic(Clone)", "BossDropItemBox_Rare(Clone)", "BossDropItemBox_Rare(Clone)" }, chests.Select(c => c.name).OrderBy(n => n).ToArray());
            Assert.All(places, p => Assert.Contains(chests, c => Vector3.Distance(c.transform.position, p) < 0.01f));
            Wait(2f);
            Assert.Empty(Enemies);
        }
    }
}
