using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Root_Common;
using Object = UnityEngine.Object;

namespace Game.Tests
{
    /// <summary>
    /// The summoner in "catacomb_boss" and the pooled knight in "cave_boss". The
    /// hero is a trained fire mage: fireball at level 25 (two balls of 180 a cast), health-up 2
    /// (100 HP, so a breath's 30 and an arm's 20 show in full) and mana-up 5 (750 MP, enough for
    /// every cast of a fight).
    /// </summary>
    public class BossTests : WorldPlay
    {
        static UISlider Bar => Hud.UISlider_BossHPBar;
        static bool BarShown => Bar.gameObject.activeSelf;

        void TrainedHeroTo(SceneType floor, string scene)
        {
            File.WriteAllText(Path.Combine(SaveDir, "PlayerInfo_0.txt"), "SkillType=0\nLV=1\nSkillLV_0=25\nSkillLV_2=1\nSkillLV_7=2\nSkillLV_8=5\n");
            Host.Start();
            Tap("Btn_GameStart");
            Tap("Slot0_Play");
            Wait(4f);
            Hero.MoveScene(floor, false);
            Arrive(scene);
        }

        /// <summary>Holds the right stick toward that point until a fireball is cast, then lets go.</summary>
        void Shoot(Vector3 at)
        {
            Vector3 to = at - HeroAt;
            float mp = Hud.CharEnergy_MP;
            Assert.Equal("", Host.Do("right " + (Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg - 90f).ToString(CultureInfo.InvariantCulture)));
            WaitUntil(() => Hud.CharEnergy_MP < mp - 1f, 1.5f, "a fireball");
            Assert.Equal("", Host.Do("right off"));
            Wait(0.3f);
        }

        /// <summary>The bar has fallen from full by a whole number of fireballs on the boss's maximum HP.</summary>
        static void FallenByFireballs(int maxHP)
        {
            float balls = (1f - Bar.value) * maxHP / Hud.Get_SkillLVDamage(SkillName.FireBall);
            Assert.True(balls > 0.99f && Mathf.Abs(balls - Mathf.Round(balls)) < 0.01f, "the bar fell by " + balls + " fireballs");
        }

        /// <summary>
        /// Shoots until the boss's bar is hidden, checking the bar each time it falls; answers where
        /// the boss stood at the last shot.
        /// </summary>
        Vector3 ShootDown(Transform boss, int maxHP, int shots)
        {
            int falls = 0;
            Vector3 at = boss.position;
            for (int shot = 0; BarShown; shot++)
            {
                Assert.True(shot < shots, "the boss outlived " + shots + " shots");
                float before = Bar.value;
                at = boss.position;
                Shoot(boss.position);
                if (!BarShown || Bar.value == before) continue;
                Assert.True(Bar.value < before);
                FallenByFireballs(maxHP);
                falls++;
            }
            Assert.True(falls > 0, "the bar fell before the boss died");
            return at;
        }

        /// <summary>
        /// The boss's lucky box of that grade stands where it fell (within a step); walked onto, it opens and pays out
        /// an item box of its grade or the next, which goes into the bag.
        /// </summary>
        void LuckyBox(SpawnList grade, Vector3 fell)
        {
            FixItemBox box = Object.FindObjectsOfType<FixItemBox>().Single();
            Assert.Equal(grade + "(Clone)", box.name);
            Near(fell, box.transform.position, 1f);
            Goto(box.name);
            WaitUntil(() => Object.FindObjectOfType<DropItemBox>() != null, 1.5f, "the item box");
            Assert.False(box.gameObject.activeSelf);
            DropItemBox item = Object.FindObjectOfType<DropItemBox>();
            Assert.InRange((int)item.CurItemGrade, grade - SpawnList.BossDropItemBox_Normal, grade - SpawnList.BossDropItemBox_Normal + 1);
            Hero.transform.position = item.transform.position;
            Wait(0.3f);
            Assert.Equal(0, Hero.GetComponent<ItemEffect>().InventoryItemCount());
        }

        /// <summary>Runs those steps in frames of 0.05 s.</summary>
        static void Coarse(Action steps)
        {
            Engine.FrameStep = 0.05f;
            try { steps(); }
            finally { Engine.FrameStep = 0.02f; }
        }

        Enemy_Boss_summoner WakeSummoner()
        {
            TrainedHeroTo(SceneType.Level_1_5_catacombBoss_Enter, "catacomb_boss");
            Enemy_Boss_summoner boss = Object.FindObjectOfType<Enemy_Boss_summoner>();
            Assert.False(BarShown);
            Wait(1f);
            Assert.Empty(Effects);

            Goto("BossSummoner_Trigger");
            Assert.True(BarShown);
            Assert.Equal(1f, Bar.value);
            Assert.Equal(3, Effects.Length);
            Assert.All(boss.Trans_summonPoints, p => Assert.Contains(Effects, e => Vector3.Distance(e.transform.position, p.position) < 0.01f));
            Wait(1.5f);
            Assert.Empty(Effects);
            // The boss has turned to the hero, its summon points with it.
            Vector3[] points = boss.Trans_summonPoints.Select(p => p.position).ToArray();
            Assert.Equal(3, Enemies.Length);
            Assert.All(points, p => Assert.Contains(Enemies, e => Vector3.Distance(e.transform.position, p) < 0.5f));
            Assert.Equal(3, boss.i_summonEnemyCount);
            // The minions' blows are not under test; the hero must live on.
            Hud.Invincible = true;
            return boss;
        }

        [Fact]
        public void Summoner_ItsTriggerStartsTheFight_ItsMinionsAreCountedDown_AndSkillsKillIt()
        {
            Enemy_Boss_summoner boss = WakeSummoner();
            for (int shots = 0; Enemies.Length > 0; shots++)
            {
                Assert.True(shots < 8, "the minions outlived 8 shots");
                Shoot(Enemies.OrderBy(e => Vector3.Distance(e.transform.position, HeroAt)).First().transform.position);
                Assert.Equal(Enemies.Length, boss.i_summonEnemyCount);
            }

            int gold = Hud.CharAbility_Gold;
            Vector3 fell = ShootDown(boss.transform, Hud.EnemyMaxHP(SpawnList.Enemy_BossSummoner, EnemyClass.EClass_Normal), 10);
            WaitUntil(() => !boss.gameObject.activeSelf, 3f, "the summoner's body to break apart");
            // The minions' own gold may still be on its way: the purse gains at least the boss's.
            int reward = gold + Hud.EnemyGold(SpawnList.Enemy_BossSummoner, EnemyClass.EClass_Normal);
            WaitUntil(() => Hud.CharAbility_Gold >= reward, 4f, "the summoner's gold");
            LuckyBox(SpawnList.BossDropItemBox_Rare, fell);
        }

        [Fact]
        public void Summoner_SummonsAWaveEveryTenSecondsWhileFewerThanSixLive()
        {
            Enemy_Boss_summoner boss = WakeSummoner();
            Coarse(() =>
            {
                // Ten seconds after a wave, the next one's effects; 1.5 s later its minions.
                Wait(10.5f);
                Assert.Equal(3, Effects.Length);
                Wait(1.5f);
                Assert.Equal(6, Enemies.Length);
                Assert.Equal(6, boss.i_summonEnemyCount);

                // Six live: the next wave's effects show, but no minion comes.
                Wait(10.2f);
                Assert.Equal(3, Effects.Length);
                Wait(1.5f);
                Assert.Empty(Effects);
                Assert.Equal(6, Enemies.Length);
            });

            // A shot into the crowd kills some: the next wave fills the count up to six again, one
            // minion a summon point at most.
            int left = boss.i_summonEnemyCount;
            for (int shots = 0; left == 6; shots++)
            {
                Assert.True(shots < 5, "no minion fell to 5 shots");
                Shoot(Enemies.OrderBy(e => Vector3.Distance(e.transform.position, HeroAt)).First().transform.position);
                left = boss.i_summonEnemyCount;
            }
            Assert.Equal(Enemies.Length, left);
            Coarse(() => Wait(11f));
            Assert.Equal(Math.Min(6, left + 3), boss.i_summonEnemyCount);
            Assert.Equal(boss.i_summonEnemyCount, Enemies.Length);
        }

        /// <summary>Into the knight's room; the knight comes 1.5 s later, 10 m from the hero.</summary>
        Enemy_Boss_knight MeetKnight()
        {
            TrainedHeroTo(SceneType.Level_0_5_caveBoss_Enter, "cave_boss");
            Assert.False(BarShown);
            Goto("Room_Boss");
            Vector3 point = Find("Room_Boss").GetComponentInChildren<Enemy_SpawnCall>().transform.position;
            Hero.transform.position = point + new Vector3(-10, 0, 0);
            WaitUntil(() => Object.FindObjectOfType<Enemy_Boss_knight>() != null, 2f, "the knight");
            Enemy_Boss_knight knight = Object.FindObjectOfType<Enemy_Boss_knight>();
            Near(point, knight.transform.position);
            Assert.True(BarShown);
            Assert.Equal(1f, Bar.value);
            return knight;
        }

        [Fact]
        public void Knight_ChasesTheHero_ItsBreathTakesThirtyAndItsArmTwenty()
        {
            Enemy_Boss_knight knight = MeetKnight();
            float Distance() => Vector3.Distance(knight.transform.position, HeroAt);
            Wait(1f);
            Assert.InRange(Distance(), 8.5f, 9.5f);

            // Six seconds after it came, the knight breathes on the hero from a few metres off.
            Assert.InRange(NextHit(6f), 29.9f, 30f);
            Assert.True(knight.PSystem_breath.isPlaying);
            Assert.InRange(Distance(), 2.6f, 7f);
            // The breath touches the hero every frame it lasts: invincible until it is over, so the
            // hero lives on to take the arm.
            Hud.Invincible = true;
            WaitUntil(() => !knight.PSystem_breath.isPlaying, 2.5f, "the breath's end");
            Hud.Invincible = false;

            // Then it closes to arm's length and swings.
            Assert.InRange(NextHit(3f), 19.9f, 20f);
            Assert.InRange(Distance(), 2.4f, 2.6f);
        }

        [Fact]
        public void Knight_ItsBarFallsWithHits_AndWhenKilledItGoesBackToThePool()
        {
            Enemy_Boss_knight knight = MeetKnight();
            int maxHP = Hud.EnemyMaxHP(SpawnList.Enemy_BossKnight, EnemyClass.EClass_Easy);
            int gold = Hud.CharAbility_Gold;
            // The knight's own blows are the other test's; the hero must live to shoot.
            Hud.Invincible = true;
            Vector3 fell = ShootDown(knight.transform, maxHP, 6);
            WaitUntil(() => !knight.gameObject.activeSelf, 3f, "the knight's body to break apart");
            int reward = gold + Hud.EnemyGold(SpawnList.Enemy_BossKnight, EnemyClass.EClass_Easy);
            WaitUntil(() => Hud.CharAbility_Gold == reward, 4f, "the knight's gold");
            LuckyBox(SpawnList.BossDropItemBox_Normal, fell);

            // The pool holds one knight: it is handed out again, whole, as a spawn point would ask.
            SpawnManager spawn = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
            Vector3 at = HeroAt + new Vector3(8, 0, 0);
            spawn.Spawn(SpawnList.Enemy_BossKnight, EnemyClass.EClass_Easy, false, at, 0f);
            Assert.True(knight.gameObject.activeSelf);
            Near(at, knight.transform.position);
            Assert.True(BarShown);
            Assert.Equal(1f, Bar.value);
            Shoot(knight.transform.position);
            WaitUntil(() => Bar.value < 1f, 1f, "a hit on the new knight");
            FallenByFireballs(maxHP);
        }
    }
}
