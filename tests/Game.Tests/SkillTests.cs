/*
 * Drives the game through the test host, with stick commands, button taps and single frame steps,
 * and checks what each skill costs, how long it cools down, the damage it deals and what it does
 * to enemies. The helpers read each enemy's private HP by reflection and find live skill objects
 * and damage labels by scanning the scene. Each test starts from the fresh engine and temporary
 * save folder that Play gives it, either through NewGame or through a hand-written save loaded
 * into Town, and most then enter cave 1 through IntoRoom. Every wait runs NoErrors, so any error
 * the game logs fails the test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Root_Common;

namespace Game.Tests
{
    /// <summary>
    /// The right stick's base attacks, the Skill 1, Skill 2 and Fever buttons, and
    /// what the skills do to the enemies they reach (the first cave's skulls have 4 HP); then the
    /// rules these rest on.
    /// </summary>
    public class SkillTests : WorldPlay
    {
        /// <summary>
        /// Looked up once for the class; HP unboxes the value as float, so the private field must
        /// hold a float or the cast throws.
        /// </summary>
        static readonly FieldInfo EnemyHp = typeof(Enemy_NavMeshMove).GetField("f_enemyHP", BindingFlags.NonPublic | BindingFlags.Instance);
        static float HP(Enemy_NavMeshMove e) => (float)EnemyHp.GetValue(e);
        static SpawnManager Spawner => GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
        /// <summary>
        /// Only active labels are found, so after a volley the count is the number of floating
        /// numbers still showing.
        /// </summary>
        static UILabel[] Numbers => Object.FindObjectsOfType<ViewDamageCenter>().Select(v => v.GetComponent<UILabel>()).ToArray();
        /// <summary>
        /// Pooled skills that have been switched off are not found, so the count is what is out in
        /// the scene right now.
        /// </summary>
        static Player_Skill[] Flying(SkillName type) => Object.FindObjectsOfType<Player_Skill>().Where(s => s.CurSkillType == type).ToArray();
        /// <summary>
        /// The tests read this as cooldown progress: near 0 just after a tap, 1 once the button is
        /// ready.
        /// </summary>
        static float Fill(string button) => Find(button).GetComponent<UISprite>().fillAmount;

        /// <summary>A fire hero with 350 MP (mana-up 3) who has learned Skill 1, Skill 2 and Fever, from a saved slot into Town.</summary>
        void PlaySkilledFireHero()
        {
            // Written before Host.Start so that the title's slot 0 loads these values when it is
            // played.
            File.WriteAllText(Path.Combine(SaveDir, "PlayerInfo_0.txt"),
                "SkillType=0\nLV=10\nSkillLV_0=1\nSkillLV_2=1\nSkillLV_4=1\nSkillLV_5=1\nSkillLV_6=1\nSkillLV_8=3\n");
            Host.Start();
            Tap("Btn_GameStart");
            Tap("Slot0_Play");
            Wait(4f);
            // Pinning 350 exactly lets later tests do their mana sums from a known start.
            Assert.Equal(350f, Hud.CharEnergy_MP);
        }

        /// <summary>Runs frames until MP drops and answers by how much (that frame's regeneration included).</summary>
        static float NextMpDrop(float seconds)
        {
            // At the 0.02 s frame step a 0.5 s limit is 25 frames; MP is read before each step so
            // that the drop returned belongs to one frame only.
            for (float t = 0; t < seconds; t += Engine.FrameStep)
            {
                float mp = Hud.CharEnergy_MP;
                Engine.Step();
                NoErrors();
                if (Hud.CharEnergy_MP < mp) return mp - Hud.CharEnergy_MP;
            }
            // Assert.Fail throws; the return only satisfies the compiler.
            Assert.Fail("no MP spent in " + seconds + " s");
            return 0;
        }

        [Fact]
        public void RightStick_AimedAtASkull_CastsTheBaseAttackForItsManaAndEachHitTakesTheSkillsDamageWithAFloatingNumber()
        {
            NewGame(type: 1);
            Enemy_NavMeshMove skull = IntoRoom("Room_1", 3f);
            UIManager hud = Hud;
            // The total over all enemies is kept because a spread ball may reach a skull other
            // than the aimed one.
            float all = Enemies.Sum(HP), hp = HP(skull);

            // The ice hero's base attack: three balls spread 15 degrees apart, for 4 MP at level 1.
            Assert.Equal("", Host.Do("right " + Toward(skull.transform.position)));
            Assert.Equal(4f, NextMpDrop(0.5f), 0.06f);
            Assert.Equal(3, Flying(SkillName.IceBall).Length);

            // The first drop marks the first hit; the extra 0.1 s lets the remaining balls land
            // and their numbers appear.
            WaitUntil(() => HP(skull) < hp, 1f, "the ice balls");
            Wait(0.1f);
            int hits = Numbers.Length;
            // At most three, one per ball, since each hit leaves one number.
            Assert.InRange(hits, 1, 3);
            // Every hit takes exactly the level's damage, so with two hits of damage d the
            // enemies' summed HP falls by 2d.
            Assert.Equal(hits * hud.Get_SkillLVDamage(SkillName.IceBall), all - Enemies.Sum(HP), 0.001f);
            Assert.True(HP(skull) > 0, "the skull lives on");

            UILabel number = Numbers.First();
            // Shown as ten times the damage, give or take a quarter, half as much again when critical.
            float low = hud.Get_SkillLVDamage(SkillName.IceBall) * 10 * 0.75f;
            // With damage d, the bounds run from 7.5d to 18.75d, that is 10d × 1.25 × 1.5; for d =
            // 1 the accepted range is 7 to 19.
            Assert.InRange(int.Parse(number.text), Mathf.FloorToInt(low), Mathf.CeilToInt(low * 2.5f));
            float y = number.transform.position.y;
            Wait(0.3f);
            Assert.True(number.transform.position.y > y, "the number floats up");
        }

        [Fact]
        public void HeldLightning_DrainsItsManaEachSecondUntilReleased_AndWhenTheManaIsGoneSaysNeedMana()
        {
            NewGame(type: 2);
            UIManager hud = Hud;
            Assert.Equal("", Host.Do("right 0"));
            Wait(0.3f);
            Assert.Single(Flying(SkillName.Lightning));
            float held = hud.CharEnergy_MP;
            Wait(1f);
            // This is the drain less a second of regeneration; adding the second of regeneration
            // measured after the release cancels that out, so the sum asserted below is the drain
            // per second.
            float drained = held - hud.CharEnergy_MP;
            Assert.Equal("", Host.Do("right off"));
            Wait(0.1f);
            Assert.Empty(Flying(SkillName.Lightning));
            float released = hud.CharEnergy_MP;
            Wait(1f);
            // A second after the release shows the regeneration that ran under the drain: 7 MP a second at level 1.
            Assert.Equal(7f, drained + hud.CharEnergy_MP - released, 0.2f);

            // The call takes a change, not a value, so passing 1 minus the current MP leaves the
            // hero at 1 MP.
            hud.Set_UIUpdateType(UIUpdateType.MP, 1 - hud.CharEnergy_MP);
            Assert.False(hud.UI_needMana.enabled);
            Assert.Equal("", Host.Do("right 0"));
            WaitUntil(() => hud.UI_needMana.enabled, 1f, "need mana");
            Assert.Empty(Flying(SkillName.Lightning));
            Assert.True(hud.CharEnergy_MP < 1f);
        }

        [Fact]
        public void SkillButtons_SpendTheirManaStartTheirCooldownsAndBurnTheEnemiesTheyReach()
        {
            PlaySkilledFireHero();

            // Skill 1: the fire wall 3 m ahead burns the skull that walks into it.
            Enemy_NavMeshMove first = IntoRoom("Room_1", 4f);
            // A stick tap toward the skull and a release turn the hero to face it without walking,
            // so the wall lands in the skull's path.
            Assert.Equal("", Host.Do("left " + Toward(first.transform.position)));
            Assert.Equal("", Host.Do("left off"));
            Cast("Skill_no1", 50);
            Player_Skill wall = Assert.Single(Flying(SkillName.FireWall));
            Near(HeroAt + Hero.transform.forward * 3, wall.transform.position);
            // A burned enemy is switched off rather than destroyed, so the test waits on
            // activeSelf.
            WaitUntil(() => !first.gameObject.activeSelf, 2f, "the first skull burned");

            // Skill 2: the ring of fire around the hero burns the archers that come up around him.
            Enemy_NavMeshMove[] archers = ArrivingIn("Room_2", 2);
            Cast("Skill_no2", 100);
            WaitUntil(() => archers.All(e => !e.gameObject.activeSelf), 2f, "the archers burned");

            // Fever: the meteor burns the locked room's skulls around the hero, and the door opens.
            Enemy_NavMeshMove[] locked = ArrivingIn("Room_Locked", 2);
            Cast("Fever", 130);
            WaitUntil(() => locked.All(e => !e.gameObject.activeSelf), 2f, "the locked room's skulls burned");
            Wait(0.1f);
            // GameObject.Find skips inactive objects, so null here means the door is gone or
            // switched off.
            Assert.Null(Find("Door"));
        }

        /// <summary>A tap on that skill button: its cost at level 1 goes at once, its cooldown starts, its skill comes with the swing.</summary>
        void Cast(string button, int cost)
        {
            float mp = Hud.CharEnergy_MP;
            Tap(button);
            // MP is read just before the tap, so the difference is the cost alone, within 0.06.
            Assert.Equal(cost, mp - Hud.CharEnergy_MP, 0.06f);
            // Right after the tap the cooldown has barely begun, so the fill is near 0.
            Assert.True(Fill(button) < 0.1f, button + " cools down");
            // The caller's checks come after this wait, which gives the swing time to put the
            // skill out.
            Wait(0.9f);
        }

        /// <summary>The hero walks into that room and waits for its enemies.</summary>
        Enemy_NavMeshMove[] ArrivingIn(string room, int count)
        {
            // Enemies active before the walk are left out, so only the newcomers are counted; the
            // wait needs exactly that many.
            Enemy_NavMeshMove[] before = Enemies;
            Goto(room);
            WaitUntil(() => Enemies.Except(before).Count() == count, 2f, room + "'s enemies");
            return Enemies.Except(before).ToArray();
        }

        [Fact]
        public void ASkullBurnedToNothing_DiesGivesItsExpAndDropsGoldThatTheHudCountsUp()
        {
            NewGame();
            Enemy_NavMeshMove skull = IntoRoom("Room_1", 3f);
            UIManager hud = Hud;
            // Taken before the kill so it can be compared with the HUD text and the purse
            // afterwards.
            int gold = hud.EnemyGold(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy);

            Assert.Equal("", Host.Do("right " + Toward(skull.transform.position)));
            WaitUntil(() => HP(skull) <= 0, 1f, "the fireball");
            // Kept at the moment HP reaches zero, because the skull is later switched off.
            Vector3 died = skull.transform.position;
            Assert.Equal("", Host.Do("right off"));
            GameObject flash = Find("Hit_Fire(Clone)");
            Near(died, flash.transform.position);

            WaitUntil(() => !skull.gameObject.activeSelf, 3f, "the skull's end");
            // An easy skull is worth 22 exp (UIManager.EnemyExp).
            Assert.Equal(22f, hud.CharEnergy_EXP);
            GameObject pile = Find("Gold(Clone)");
            Assert.NotNull(pile);
            Assert.InRange(Vector3.Distance(pile.transform.position, died), 0f, 3f);

            // The HUD first shows the pickup as "+N GOLD" while the purse is still 0; only later
            // does the purse fill and the label fall back to a single space.
            WaitUntil(() => hud.UI_charGold.text == "+" + gold + "GOLD", 2.5f, "the gold counted up");
            Assert.Null(Find("Gold(Clone)"));
            Assert.Equal(0, hud.CharAbility_Gold);
            WaitUntil(() => hud.CharAbility_Gold == gold, 2.5f, "the gold in the purse");
            Assert.Equal(" ", hud.UI_charGold.text);
            Assert.False(flash.activeSelf);
        }

        // ---- the base attack --------------------------------------------------------------------

        [Fact]
        public void BaseAttack_WithTooLittleManaSaysNeedManaForHalfASecondAndCastsNothing()
        {
            NewGame();
            UIManager hud = Hud;
            // Passes the change that leaves the hero at 3 MP, too little for the fire base attack.
            hud.Set_UIUpdateType(UIUpdateType.MP, 3 - hud.CharEnergy_MP);
            Assert.Equal("", Host.Do("right 0"));
            Wait(0.3f);
            Assert.True(hud.UI_needMana.enabled);
            Assert.Empty(Flying(SkillName.FireBall));
            // Compared with at least 3, since regeneration may have raised MP during the wait.
            Assert.True(hud.CharEnergy_MP >= 3f, "no MP spent");
            // By now 0.8 s have passed since the stick went down, past the half second of the
            // warning.
            Wait(0.5f);
            Assert.False(hud.UI_needMana.enabled);
        }

        [Fact]
        public void BaseAttack_HeldStickCastsAgainOnlyAfterItsCooldown()
        {
            NewGame();
            Assert.Equal("", Host.Do("right 0"));
            // Records the game time of every frame whose MP fell, so the spacing of all casts
            // within the fixed 2.5 s can be measured.
            var casts = new List<float>();
            for (float t = 0; t < 2.5f; t += Engine.FrameStep)
            {
                float mp = Hud.CharEnergy_MP;
                Engine.Step();
                if (Hud.CharEnergy_MP < mp) casts.Add(Time.time);
            }
            NoErrors();
            // Each cast is the 0.2 s swing after the 0.8 s cooldown of the one before.
            Assert.Equal(3, casts.Count);
            // The upper bound of 1.06 allows for up to three frames of 0.02 s.
            Assert.InRange(casts[1] - casts[0], 1f, 1.06f);
            Assert.InRange(casts[2] - casts[1], 1f, 1.06f);
        }

        [Fact]
        public void Fireballs_TwoFromEitherHandFlyTheirTimeThenGoBackToThePoolWhichHandsThemOutAgain()
        {
            NewGame();
            Assert.Equal("", Host.Do("right 0"));
            Wait(0.25f);
            // Released after 0.25 s, well inside the one-second cycle, so exactly one cast goes
            // out.
            Assert.Equal("", Host.Do("right off"));
            Player_Skill[] balls = Flying(SkillName.FireBall);
            Assert.Equal(2, balls.Length);
            // One ball from each hand, 0.6 m apart.
            Assert.Equal(0.6f, Vector3.Distance(balls[0].transform.position, balls[1].transform.position), 0.01f);
            Vector3 from = balls[0].transform.position;
            Wait(0.5f);
            // Toward maps a heading along +x to stick angle atan2(1, 0) − 90 = 0, so stick 0 faces
            // the hero along +x, which is a world yaw of 90.
            Assert.All(balls, b => Assert.Equal(90f, b.transform.eulerAngles.y, 0.1f));
            // 5 m in the 0.5 s wait means the balls fly at 10 m/s along +x.
            Near(from + new Vector3(5, 0, 0), balls[0].transform.position, 0.1f);

            Wait(1.1f);
            Assert.Empty(Flying(SkillName.FireBall));
            Assert.Equal("", Host.Do("right 0"));
            Wait(0.25f);
            Player_Skill[] again = Flying(SkillName.FireBall);
            Assert.Equal(2, again.Length);
            // The second cast is handed the very same objects as the first, which shows they came
            // back to the pool.
            Assert.All(again, b => Assert.Contains(b, balls));
        }

        [Fact]
        public void LightningArrows_ThreeInARowAThirdOfASecondApartForOneCost()
        {
            NewGame(type: 2);
            Tap("Btn_Skill");
            // Switching the base attack to BaseSkill_2 goes through the skill window; exit closes
            // it before the stick is used.
            Tap("SkillSlot_BaseSkill_2");
            Tap("Btn_Exit");
            Assert.Equal("", Host.Do("right 0"));
            // The arrow is BaseSkill_2: 5 MP at level 1 (the held beam's 7 is BaseSkill_1's).
            Assert.Equal(5f, NextMpDrop(0.5f), 0.06f);
            Assert.Single(Flying(SkillName.LightningArrow));
            // Taken after the first arrow's cost; the later arrows must not lower it again, so
            // only regeneration moves it.
            float mp = Hud.CharEnergy_MP;
            Wait(0.3f);
            Assert.Equal(2, Flying(SkillName.LightningArrow).Length);
            Wait(0.3f);
            Assert.Equal(3, Flying(SkillName.LightningArrow).Length);
            Assert.True(Hud.CharEnergy_MP > mp, "one cost for the three");
        }

        // ---- the skill buttons ------------------------------------------------------------------

        [Fact]
        public void SkillButtons_CoolDownForSevenTwentyFiveAndThirtySeconds_AndAreGreyWhileTheManaIsShort()
        {
            PlaySkilledFireHero();
            UIManager hud = Hud;
            // The three costs add up to 280, so 350 MP covers them all at once.
            Tap("Skill_no1");
            Tap("Skill_no2");
            Tap("Fever");
            Wait(3.5f);
            // Fill is elapsed time over cooldown: 3.5/7 = 0.5, 3.5/25 = 0.14, 3.5/30 ≈ 0.117.
            Assert.Equal(3.5f / 7f, Fill("Skill_no1"), 0.02f);
            Assert.Equal(3.5f / 25f, Fill("Skill_no2"), 0.02f);
            Assert.Equal(3.5f / 30f, Fill("Fever"), 0.02f);

            // 350 - 50 - 100 - 130 leaves about 70: enough for Skill 1 only.
            Assert.True(Find("Skill_no1").GetComponent<UISprite>().color.r > 0.9f, "Skill 1 lit");
            Assert.True(Find("Skill_no2").GetComponent<UISprite>().color.r < 0.5f, "Skill 2 grey");
            Assert.True(Find("Fever").GetComponent<UISprite>().color.r < 0.5f, "Fever grey");

            float mp = hud.CharEnergy_MP;
            Tap("Skill_no1");
            // At least the earlier value, since regeneration may add MP while nothing is spent.
            Assert.True(hud.CharEnergy_MP >= mp, "no cast while cooling down");
            // 3.5 + 3.6 = 7.1 s since the first tap, past the 7 s cooldown, so the fill is back to
            // exactly 1.
            Wait(3.6f);
            Assert.Equal(1f, Fill("Skill_no1"));
            mp = hud.CharEnergy_MP;
            Tap("Skill_no1");
            Assert.Equal(50f, mp - hud.CharEnergy_MP, 0.06f);
        }

        // ---- what the skills do to enemies ------------------------------------------------------

        [Fact]
        public void HeldBeam_HurtsAnEnemyAtMostOnceEveryHalfSecond()
        {
            NewGame(type: 2);
            Enemy_NavMeshMove skull = IntoRoom("Room_1", 2f);
            float damage = Hud.Get_SkillLVDamage(SkillName.Lightning);
            Assert.Equal("", Host.Do("right " + Toward(skull.transform.position)));
            WaitUntil(() => HP(skull) < 4f, 1f, "the beam's first touch");
            float first = Time.time;
            // A cave-1 skull starts with 4 HP, so after one touch it holds exactly 4 minus one
            // beam hit.
            Assert.Equal(4f - damage, HP(skull));
            WaitUntil(() => HP(skull) < 4f - damage, 1f, "the beam's second touch");
            // Half a second plus up to three frames of 0.02 s.
            Assert.InRange(Time.time - first, 0.5f, 0.56f);
        }

        /// <summary>The beam's box is turned with the hero: a skull 4 m off is reached along either world axis.</summary>
        [Fact]
        public void HeldBeam_ReachesAsFarAimedAlongEitherWorldAxis()
        {
            NewGame(type: 2);
            Enemy_NavMeshMove skull = IntoRoom("Room_1", 2f);
            foreach (Vector3 side in new[] { Vector3.right, Vector3.forward })
            {
                float hp = HP(skull);
                // Moves the hero 4 m back from the skull along the axis, so each pass tests the
                // reach along a different world direction.
                Hero.transform.position = skull.transform.position - side * 4f;
                Assert.Equal("", Host.Do("right " + Toward(skull.transform.position)));
                WaitUntil(() => HP(skull) < hp, 0.3f, "the beam 4 m ahead");
                Assert.Equal("", Host.Do("right off"));
                // The pause lets the beam end and lets its half-second gap between hits run out
                // before the next pass.
                Wait(0.5f);
            }
        }

        /// <summary>Enemy_Hit is what a skill's collider or particles call on the enemy they touch.</summary>
        [Fact]
        public void Shields_TheMagicShieldThenTheShieldEachTakeAWholeHitBeforeTheHp()
        {
            NewGame();
            // Placed 6 m from the hero along +z.
            Spawner.Spawn(SpawnList.Enemy_Skull_Shielder, EnemyClass.EClass_Easy, false, HeroAt + new Vector3(0, 0, 6), 0, false, true);
            Enemy_NavMeshMove shielder = Enemies.Single();
            // Enemy_Hit is given the hero's meteor transform as the skill that touched the enemy.
            Transform meteor = Hero.Trans_skills[(int)SkillName.FireMeteor];
            float full = HP(shielder);
            GameObject magic = shielder.GetComponentsInChildren<Transform>().Single(t => t.name == "Enemy_MagicProtectShield(Clone)").gameObject;
            Transform shield = shielder.Trans_enemyWeapon[(int)Enemy_NavMeshMove.EnemyWeaponType.Shield];

            shielder.Enemy_Hit(meteor);
            Assert.False(magic.activeSelf);
            Assert.True(shield.gameObject.activeSelf);
            // The first hit is taken by the magic shield alone: HP stays full and the plain shield
            // remains.
            Assert.Equal(full, HP(shielder));

            shielder.Enemy_Hit(meteor);
            // The second hit's effect on the shield is checked 1.5 s later.
            Wait(1.5f);
            Assert.False(shield.gameObject.activeSelf);
            Assert.Equal(full, HP(shielder));

            shielder.Enemy_Hit(meteor);
            // With both shields gone, the third hit reaches the HP and kills.
            Assert.True(HP(shielder) <= 0);
        }

        [Fact]
        public void LightningConfuse_StopsTheSkullThatWalksIntoItForThreeSecondsUnhurt()
        {
            NewGame(type: 2);
            // Raises Skill_1 to level 1 so that the Skill_no1 tap casts.
            Hud.SkillUpgrade(UISkillType.Skill_1, 1);
            Enemy_NavMeshMove skull = IntoRoom("Room_1", 4f);
            Assert.Equal("", Host.Do("left " + Toward(skull.transform.position)));
            Assert.Equal("", Host.Do("left off"));
            Tap("Skill_no1");
            WaitUntil(() => Stands(skull), 2f, "the skull confused");
            float from = Time.time;
            WaitUntil(() => !Stands(skull), 4f, "the skull walking on");
            // Three seconds, give or take 0.1 s.
            Assert.InRange(Time.time - from, 2.9f, 3.1f);
            Assert.Equal(4f, HP(skull));
            // No floating number appears, because the skill does no damage.
            Assert.Empty(Numbers);
        }

        /// <summary>Runs a frame and answers whether that enemy stayed where it was.</summary>
        static bool Stands(Enemy_NavMeshMove e)
        {
            Vector3 at = e.transform.position;
            Engine.Step();
            // Exact equality, so any movement at all during the one frame counts as walking.
            return e.transform.position == at;
        }

        // ---- the rules these rest on ------------------------------------------------------------

        [Fact]
        public void OrcShielder_ThatDiesGoesBackToItsPool_WhichHandsItOutAgain()
        {
            NewGame();
            Spawner.Spawn(SpawnList.Enemy_Orc_Shielder, EnemyClass.EClass_Easy, false, HeroAt + new Vector3(0, 0, 8), 0);
            Enemy_NavMeshMove orc = Enemies.Single();
            Transform meteor = Hero.Trans_skills[(int)SkillName.FireMeteor];
            orc.Enemy_Hit(meteor);
            orc.Enemy_Hit(meteor);
            WaitUntil(() => !orc.gameObject.activeSelf, 3f, "the orc's end");

            Spawner.Spawn(SpawnList.Enemy_Orc_TypeA, EnemyClass.EClass_Easy, false, HeroAt + new Vector3(0, 0, 8), 0);
            // An orc of another spawn type is given the same instance, so the two types draw from
            // one pool.
            Assert.Same(orc, Enemies.Single());
        }

        /// <summary>How far that enemy walks in a second.</summary>
        static float Pace(Enemy_NavMeshMove e)
        {
            Vector3 from = e.transform.position;
            Engine.Run(1f);
            NoErrors();
            return Vector3.Distance(from, e.transform.position);
        }

        [Fact]
        public void IceFreezing_HalvesAZombiesPaceForEightSecondsThenItWalksAtItsOwnAgain()
        {
            NewGame(type: 1);
            Hud.SkillUpgrade(UISkillType.Skill_1, 1);
            // A tap at stick 0 turns the hero along +x, toward where the zombie is then spawned 5
            // m off.
            Assert.Equal("", Host.Do("left 0"));
            Assert.Equal("", Host.Do("left off"));
            Spawner.Spawn(SpawnList.Enemy_Zombie_TypeA, EnemyClass.EClass_Easy, false, HeroAt + new Vector3(5, 0, 0), 0);
            Enemy_NavMeshMove zombie = Enemies.Single();
            float own = Pace(zombie);
            Tap("Skill_no1");
            NavMeshAgent agent = zombie.GetComponent<NavMeshAgent>();
            // Compares the agent's speed with the measured metres per second.
            WaitUntil(() => agent.speed < own * 0.75f, 4f, "the freezing");
            float slowedAt = Time.time;
            // Moves the hero 40 m along −x, leaving the zombie a long way to walk during the next
            // measured second.
            Hero.transform.position += new Vector3(-40, 0, 0);
            Assert.Equal(own / 2, Pace(zombie), 0.02f);
            // Waits out what is left of the 8 s from the moment of the slow, so the next Pace
            // measures the speed after the slow ends.
            Wait(8f - (Time.time - slowedAt));
            Assert.Equal(own, Pace(zombie), 0.02f);
        }

        /// <summary>The ice slow saved the agent's speed, which is 0 while an enemy pauses after its attack.</summary>
        [Fact]
        public void IceFreezing_DuringAnAttackPause_TheSkullWalksAtItsOwnPaceAfterEightSeconds()
        {
            NewGame();
            Enemy_NavMeshMove skull = IntoRoom("Room_1", 3f);
            float own = Pace(skull);
            NavMeshAgent agent = skull.GetComponent<NavMeshAgent>();
            // An agent speed of 0 marks the pause after the skull's attack.
            WaitUntil(() => agent.speed == 0f, 5f, "the skull's attack");
            // The freezing skill is applied directly, during that pause.
            skull.Enemy_Hit(Hero.Trans_skills[(int)SkillName.IceFreezing]);
            Hero.transform.position += new Vector3(0, 0, 40);
            // Just past the 8 s of the slow.
            Wait(8.1f);
            Assert.Equal(own, Pace(skull), 0.02f);
        }

        /// <summary>
        /// The boss's dark balls are the projectiles that home by chance (Enemy_Attack.MoveType(25));
        /// here straight from SpawnManager's projectile spawn, as a boss fires them. Fired sideways,
        /// the homing ones have turned toward the hero half a second later.
        /// </summary>
        [Fact]
        public void DarkBalls_HomeAboutAQuarterOfTheTime()
        {
            NewGame();
            // 15 m west of the hero in Town, where nothing stands in their way, fired south.
            Vector3 from = HeroAt + new Vector3(-15, 0.5f, 0);
            for (int i = 0; i < 50; i++)
                Spawner.Spawn(SpawnList.EnemyBoss_DarkBall, SpawnList.Enemy_BossSummoner, EnemyClass.EClass_Normal, false, from, 180f);
            Wait(0.5f);
            Enemy_Attack[] balls = Object.FindObjectsOfType<Enemy_Attack>().Where(a => a.name == "Enemy_DarkBall").ToArray();
            Assert.Equal(50, balls.Length);
            // A ball counts as homing when its heading is more than 10 degrees from 180;
            // DeltaAngle handles the wrap at 360.
            int homing = balls.Count(a => Mathf.Abs(Mathf.DeltaAngle(a.transform.eulerAngles.y, 180f)) > 10f);
            // Out of 50 balls, 6 to 20 is 12% to 40%, around the expected 12.5; Play seeds Unity's
            // random state with 1 before every test.
            Assert.InRange(homing, 6, 20);
        }
    }
}
