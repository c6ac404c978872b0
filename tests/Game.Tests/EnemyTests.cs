using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The first cave's rooms each hold one kind of skull (Room_1 melee, Room_2 archers,
    /// Room_3 a poison mage, Room_4 an ice archer); they chase the hero and hurt it by the table in
    /// UIManager.EnemyDamage (easy: melee 2, arrow 2, poison 5 a second for 4 s, ice arrow 6).
    /// </summary>
    public class EnemyTests : WorldPlay
    {
        /// <summary>Into cave 1 and into that room; the hero then stands that far out from the room's first spawn point.</summary>
        Enemy_NavMeshMove EnterRoom(string room, float standOff)
        {
            NewGame();
            Goto("GateWay");
            Arrive("cave1");
            Goto(room);
            Transform point = Find(room).GetComponentInChildren<Enemy_SpawnCall>().transform;
            Vector3 outward = point.position - Find(room).transform.position;
            Hero.transform.position = point.position + outward.normalized * standOff;
            WaitUntil(() => Enemies.Length > 0, 2f, "the room's enemies");
            return Enemies.OrderBy(e => Vector3.Distance(e.transform.position, HeroAt)).First();
        }

        /// <summary>The hero steps well away from the fight.</summary>
        static void Retreat()
        {
            Hero.transform.position += new Vector3(0, 0, 60);
            Engine.Step();
        }

        /// <summary>How far the hero walks in 1.5 s with the left stick held toward +z.</summary>
        float Walk()
        {
            Vector3 from = HeroAt;
            Assert.Equal("", Host.Stick("JoyStick_L", (-90f).ToString(CultureInfo.InvariantCulture)));
            Wait(1.5f);
            Assert.Equal("", Host.Stick("JoyStick_L", "off"));
            return Vector3.Distance(from, HeroAt);
        }

        [Fact]
        public void Skulls_ChaseTheHeroAndEachMeleeSwingInReachTakesTwo()
        {
            Enemy_NavMeshMove skull = EnterRoom("Room_1", 4f);
            float far = Vector3.Distance(skull.transform.position, HeroAt);
            Wait(1f);
            Assert.True(Vector3.Distance(skull.transform.position, HeroAt) < far - 0.5f, "the skull closes in");

            Assert.InRange(NextHit(5f), 1.9f, 2f);
            Assert.Equal(Root_Common.SpawnList.Enemy_Skull, skull.SpawnType);
            WaitUntil(() => Vector3.Distance(skull.transform.position, HeroAt) < 1.1f, 3f, "the skull at arm's length");
            Wait(1f);
            Assert.InRange(Vector3.Distance(skull.transform.position, HeroAt), 0.95f, 1.1f);

            // Standing in reach (the others still on their way), it hits again with each swing.
            for (int swing = 0; swing < 3; swing++)
                Assert.InRange(NextHit(0.8f), 1.9f, 2f);
        }

        [Fact]
        public void SkullBombs_ReachingTheHeroEachBreakIntoPiecesOnce()
        {
            File.WriteAllText(Path.Combine(SaveDir, "PlayerInfo_0.txt"), "SkillType=0\nLV=1\nLastSceneIndex=2\n");
            Host.Start();
            Tap("Btn_GameStart");
            Tap("Slot0_Play");
            Wait(4f);
            Goto("GateWay");
            TapFloor(3);
            Arrive("cave3");
            Hud.Invincible = true;
            Goto("Room_Locked");
            WaitUntil(() => Enemies.Length == 3, 2f, "the bombs");
            Assert.All(Enemies, e => Assert.Equal(Root_Common.SpawnList.Enemy_Skull_Bomb, e.SpawnType));

            WaitUntil(() => Enemies.Length == 0, 3f, "the bombs at the hero");
            Wait(0.3f);
            Assert.Equal(3, Fragments().Count(g => g.name == "Body Fragments"));
        }

        [Fact]
        public void Archer_ShootsAnArrowThatTakesTwo()
        {
            EnterRoom("Room_2", 3f);
            Assert.InRange(NextHit(5f), 1.9f, 2f);
        }

        [Fact]
        public void PoisonMage_PoisonBallTakesFiveASecondForFourSeconds()
        {
            EnterRoom("Room_3", 4f);
            WaitUntil(() => Hero.Mat_CharImage.color == Color.green, 5f, "the poison ball");
            Retreat();
            Assert.Equal(Hud.MaxEnergy(Root_Common.UIUpdateType.HP), Hud.CharEnergy_HP, 1);

            for (int tick = 0; tick < 4; tick++)
                Assert.InRange(NextHit(1.1f), 4.9f, 5f);
            float left = Hud.CharEnergy_HP;
            Wait(1.5f);
            Assert.Equal(Color.white, Hero.Mat_CharImage.color);
            Assert.True(Hud.CharEnergy_HP >= left, "no fifth tick");
        }

        [Fact]
        public void IceArcher_IceArrowTakesSixAndSlowsTheHero()
        {
            NewGame();
            Goto("GateWay");
            Arrive("cave1");
            float normal = Walk();

            Goto("Room_4");
            Transform point = Find("Room_4").GetComponentInChildren<Enemy_SpawnCall>().transform;
            Hero.transform.position = point.position + (point.position - Find("Room_4").transform.position).normalized * 3f;
            Assert.InRange(NextHit(5f), 5.9f, 6f);
            Assert.Equal(Color.blue, Hero.Mat_CharImage.color);
            Assert.True(Hero.Check_IceAttackSlow);

            Retreat();
            Wait(0.5f);
            float slowed = Walk();
            Assert.InRange(slowed / normal, 0.45f, 0.55f);
        }
    }
}
