/*
 * Plays short fights and walks to check four visual effects. An enemy's death swaps its material
 * to a dissolve shader, then leaves one fragment object while the camera shakes. Kills within two
 * seconds produce at most thirty fragment objects. The lightning skill draws bolts only while the
 * stick is held. A wall between camera and hero turns transparent and becomes solid again.
 * Fragments and HeroAt come from the shared WorldPlay base, and Engine.Step advances one frame at
 * a time.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using DigitalRuby.ThunderAndLightning;
using UnityEngine;
using Xunit;
using static Root_Common;

namespace Game.Tests
{
    /// <summary>The enemy death explosion, the lightning bolts and the walls the camera fades.</summary>
    public class EffectsTests : WorldPlay
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this clears Lightning_'s static bolt
        /// script reference before every test.
        /// </summary>
        public EffectsTests()
        {
            Lightning_.LightningBoltScript = null;
        }

        [Fact]
        public void EnemyDeath_DissolvesInTheHerosElementThenBreaksIntoPiecesThatFadeAndShakesTheCamera()
        {
            NewGame(type: 1);
            Enemy_NavMeshMove skull = IntoRoom("Room_1", 3f);
            // The explosion renderer's material is kept so that a change of shader can mark the
            // moment of death.
            Material look = skull.CS_explosion.GetComponent<Renderer>().material;
            Shader own = look.shader;
            Transform cam = GameObject.FindWithTag("PlayerCam").transform;

            // The ice hero shoots until the skull dies and starts to dissolve.
            Assert.Equal("", Host.Do("right " + Toward(skull.transform.position)));
            WaitUntil(() => look.shader != own, 5f, "the skull's death");
            Assert.Equal("", Host.Do("right off"));
            Vector3 died = skull.transform.position;
            // The slice is read just before one more frame so that the next check can see the
            // dissolve grow.
            float slice = look.GetFloat("_SliceAmount");
            Engine.Step();
            Assert.Equal("Dissolve", look.shader.name);
            // The ice dissolve's edge (fire and lightning burn a 0.062 edge).
            Assert.Equal(0.38f, look.GetFloat("_BurnSize"));
            Assert.True(look.GetFloat("_SliceAmount") > slice, "the dissolve eats into the mesh frame by frame");
            // While the mesh is still dissolving, no fragments exist yet.
            Assert.Empty(Fragments());

            // Over 30 frames this tracks the camera's largest distance from the hero, which is the
            // peak of the shake.
            float shake = 0;
            for (int i = 0; i < 30; i++)
            {
                Engine.Step();
                shake = Mathf.Max(shake, Vector3.Distance(cam.position, HeroAt));
            }
            NoErrors();
            GameObject pieces = Assert.Single(Fragments());
            Assert.Equal("Body Fragments", pieces.name);
            Near(died, pieces.transform.position);
            Assert.True(shake > 0.05f, "the camera shakes");
            // Once the fragments appear, the explosion material is back on its own shader.
            Assert.Same(own, look.shader);

            // Within another second the fragments are gone and the camera has returned to within
            // 0.001 of the hero.
            Wait(1f);
            Assert.Empty(Fragments());
            Assert.True(Vector3.Distance(cam.position, HeroAt) < 0.001f, "the camera is back in place");
        }

        [Fact]
        public void Explosions_AtMostThirtyInTwoSecondsThenMoreAgain()
        {
            // A fire hero who has learned Fever, with the MP for it.
            File.WriteAllText(Path.Combine(SaveDir, "PlayerInfo_0.txt"), "SkillType=0\nLV=10\nSkillLV_6=1\nSkillLV_8=3\n");
            // The save is written before Host.Start so that the new session loads this hero.
            Host.Start();
            Tap("Btn_GameStart");
            Tap("Slot0_Play");
            Wait(4f);
            // Invincibility keeps 32 nearby skulls from killing the hero during the test.
            Hud.Invincible = true;
            SpawnManager spawner = GameObject.FindWithTag("SpawnCenter").GetComponent<SpawnManager>();
            // 32 skulls close around the hero, all under Fever's meteor.
            for (int i = 0; i < 32; i++)
                spawner.Spawn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, HeroAt + Quaternion.Euler(0, i * 11.25f, 0) * new Vector3(0, 0, 2), 0);
            // The skulls stand 2 units out at 11.25 degree steps, and 32 × 11.25 = 360 closes the
            // circle. With all 32 killed, only 30 fragments may appear.
            Tap("Fever");
            WaitUntil(() => Fragments().Length > 0, 2f, "the explosions");
            Wait(0.5f);
            Assert.Empty(Enemies);
            Assert.Equal(30, Fragments().Length);

            // Two seconds on, the next kill explodes again.
            Wait(1.5f);
            // About 2 s after the first burst, one more skull is spawned 5 units to the side, in
            // the direction the right stick then aims.
            spawner.Spawn(SpawnList.Enemy_Skull, EnemyClass.EClass_Easy, false, HeroAt + new Vector3(5, 0, 0), 0);
            Assert.Equal("", Host.Do("right 0"));
            WaitUntil(() => Fragments().Length > 0, 2f, "the late explosion");
            Assert.Equal("", Host.Do("right off"));
            Wait(0.1f);
            // Exactly one fragment shows that the new kill exploded again and that the earlier 30
            // have faded.
            Assert.Single(Fragments());
        }

        [Fact]
        public void LightningSkill_AtBaseLevelFiveDrawsForkierBoltsWhileHeldEachGoneAfterItsLifeTime()
        {
            NewGame(type: 2);
            // BaseSkill_1 is raised straight to level 5, which yields forkedness 0.44.
            Hud.SkillUpgrade(UISkillType.BaseSkill_1, 5);
            Assert.Equal("", Host.Do("right 0"));
            Wait(0.3f);

            LightningBoltScript bolts = Object.FindObjectOfType<LightningBoltScript>();
            Assert.NotNull(bolts);
            LightningBoltParameters bolt = bolts.ActiveBolts.Last();
            Assert.Equal(0.44f, bolt.Forkedness);
            // Each bolt spans 3 units from start to end, checked to two decimals.
            Assert.Equal(3f, Vector3.Distance(bolt.Start, bolt.End), 2);
            Assert.InRange(bolts.ActiveBolts.Count(), 1, 8);

            Assert.Equal("", Host.Do("right off"));
            Wait(0.3f);
            // 0.3 s after the stick is released, the bolt script itself is disabled.
            Assert.False(bolts.isActiveAndEnabled);
        }

        [Fact]
        public void Camera_FadesAWallInTheWayToTheHeroAndBringsItBackAfter()
        {
            // Town's wall stands between the camera and the hero where he arrives.
            NewGame();
            // Right after the hero arrives in town, the wall stands in the line of sight, so its
            // material is already transparent at an alpha of about 0.14 to 0.2.
            Material wall = Find("Wall").GetComponent<Renderer>().material;
            Assert.Equal("Transparent", wall.shader.name);
            Assert.InRange(wall.color.a, 0.14f, 0.2f);

            // The hero walks on and the camera follows: the wall is no longer in the way.
            Assert.Equal("", Host.Do("left 90"));
            Wait(2f);
            Assert.Equal("", Host.Do("left off"));
            Wait(1f);
            // Out of the line of sight, the alpha climbs back past 0.99 and the wall's own shader
            // returns.
            Assert.True(wall.color.a > 0.99f, "the wall is solid again");
            Assert.Equal("Wall", wall.shader.name);
        }
    }
}
