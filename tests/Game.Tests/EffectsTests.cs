using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DigitalRuby.ThunderAndLightning;
using UnityEngine;
using Xunit;
using static Root_Common;

namespace Game.Tests
{
    /// <summary>Jobs 31 and 36: the enemy death explosion, the lightning bolts and the walls the camera fades.</summary>
    public class EffectsTests : Play
    {
        static readonly Shader EnemyLook = Shader.Find("Enemy"), Dissolve = Shader.Find("Dissolve");
        static readonly Texture2D Pattern = new Texture2D(1, 1), FireRamp = new Texture2D(1, 1), IceRamp = new Texture2D(1, 1);

        public EffectsTests()
        {
            Lightning_.LightningBoltScript = null;
        }

        /// <summary>An enemy's mesh as its prefab has it: the skinned renderer, the exploder and the dissolve settings.</summary>
        static ExplosionLimit Enemy(string name, Vector3 at) => Build(() =>
        {
            var g = new GameObject(name) { tag = "Enemy" };
            g.transform.position = at;
            g.AddComponent<SkinnedMeshRenderer>().material = new Material(EnemyLook);
            g.AddComponent<MeshExploder>();
            var explosion = g.AddComponent<ExplosionLimit>();
            explosion.dissolveShader = Dissolve;
            explosion.dissolvePattern = Pattern;
            explosion.dissolvePattern_Color = FireRamp;
            explosion.dissolvePattern_ColorIce = IceRamp;
            return explosion;
        });

        /// <summary>What an enemy's death does: its coroutine waits for the explosion in the hero's element.</summary>
        static void Die(ExplosionLimit enemy) => enemy.StartCoroutine(enemy.LimitedExplode_Type(Hero.SelectCharSkill, false));

        static GameObject[] Fragments() => Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name.EndsWith(" Fragments")).ToArray();

        [Fact]
        public void EnemyDeath_DissolvesInTheHerosElementThenBreaksIntoPiecesThatFadeAndShakesTheCamera()
        {
            NewGame(type: 1);
            ExplosionLimit enemy = Enemy("Skeleton", new Vector3(2, 0, 3));
            Material look = enemy.GetComponent<Renderer>().material;
            Transform cam = GameObject.FindWithTag("PlayerCam").transform;
            Wait(0.5f);
            Vector3 rest = cam.position;

            Die(enemy);
            Engine.Step();
            float slice = look.GetFloat("_SliceAmount");
            Engine.Step();
            Assert.Same(Dissolve, look.shader);
            Assert.Same(IceRamp, look.GetTexture("_BurnRamp"));
            Assert.True(look.GetFloat("_SliceAmount") > slice, "the dissolve eats into the mesh frame by frame");
            Assert.Empty(Fragments());

            float shake = 0;
            for (int i = 0; i < 30; i++)
            {
                Engine.Step();
                shake = Mathf.Max(shake, Vector3.Distance(cam.position, rest));
            }
            NoErrors();
            GameObject pieces = Assert.Single(Fragments());
            Assert.Equal("Skeleton Fragments", pieces.name);
            Assert.Equal(new Vector3(2, 0, 3), pieces.transform.position);
            Assert.True(shake > 0.05f, "the camera shakes");
            Assert.Same(EnemyLook, look.shader);

            Wait(1f);
            Assert.Empty(Fragments());
            Assert.True(Vector3.Distance(cam.position, rest) < 0.001f, "the camera is back in place");
        }

        [Fact]
        public void Explosions_AtMostThirtyInTwoSecondsThenMoreAgain()
        {
            NewGame();
            ExplosionLimit[] enemies = Enumerable.Range(0, 32).Select(i => Enemy("Enemy" + i, new Vector3(i, 0, 5))).ToArray();
            foreach (ExplosionLimit e in enemies) Die(e);
            Wait(0.5f);
            Assert.Equal(30, Fragments().Length);

            Wait(1.6f);
            // Once the window has passed, the next one waits a frame for each old stamp it drops.
            Die(Enemy("Late", Vector3.zero));
            Wait(1f);
            Assert.Equal("Late Fragments", Assert.Single(Fragments()).name);
        }

        [Fact]
        public void LightningSkill_AtBaseLevelFiveDrawsForkierBoltsWhileHeldEachGoneAfterItsLifeTime()
        {
            NewGame(type: 2);
            Hud.SkillUpgrade(UISkillType.BaseSkill_1, 5);
            Assert.Equal("", Host.Do("right 0"));
            Wait(0.3f);

            LightningBoltScript bolts = Object.FindObjectOfType<LightningBoltScript>();
            Assert.NotNull(bolts);
            LightningBoltParameters bolt = bolts.ActiveBolts.Last();
            Assert.Equal(0.44f, bolt.Forkedness);
            Assert.Equal(3f, Vector3.Distance(bolt.Start, bolt.End), 2);
            Assert.InRange(bolts.ActiveBolts.Count(), 1, 8);

            Assert.Equal("", Host.Do("right off"));
            Wait(0.3f);
            Assert.False(bolts.isActiveAndEnabled);
        }

        [Fact]
        public void Camera_FadesAWallInTheWayToTheHeroAndBringsItBackAfter()
        {
            Shader opaque = Shader.Find("Wall"), seeThrough = Shader.Find("Transparent");
            Material wall = null;
            Transform cam = null, hero = null;
            Engine.Build(() =>
            {
                hero = new GameObject("Player_") { tag = "Player_" }.transform;
                var c = new GameObject("Main Camera") { tag = "MainCamera" };
                c.AddComponent<Camera>();
                c.transform.position = new Vector3(0, 10, -10);
                c.transform.LookAt(hero.position);
                cam = c.transform;
                var fade = c.AddComponent<Test_1Sample>();
                fade.distance = 14f;
                fade.collisionAlphaLayers = 1 << 9;
                fade.Shader_BG = opaque;
                fade.Shader_use = seeThrough;
                var w = new GameObject("Wall") { layer = 9 };
                w.transform.position = new Vector3(0, 5, -5);
                w.AddComponent<BoxCollider>().size = new Vector3(4, 4, 1);
                wall = w.AddComponent<MeshRenderer>().material = new Material(opaque);
            });

            Wait(0.5f);
            Assert.Same(seeThrough, wall.shader);
            Assert.InRange(wall.color.a, 0.14f, 0.2f);

            // The hero walks on and the camera follows: the wall is no longer in the way.
            hero.position += new Vector3(6, 0, 0);
            cam.position += new Vector3(6, 0, 0);
            Wait(1f);
            Assert.True(wall.color.a > 0.99f, "the wall is solid again");
        }
    }
}
