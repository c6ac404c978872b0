using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SmallScriptsTests : Play
    {
        [Fact]
        public void MemoryPool_HandsOutInactiveCopiesAndTakesThemBack()
        {
            var prefab = Engine.MakePrefab(new GameObject("Arrow"));
            var pool = new Memory_Pool();
            pool.Create(prefab, 2);

            GameObject a = pool.Newitem(), b = pool.Newitem();
            Assert.True(a.activeSelf && b.activeSelf && a != b);
            Assert.Null(pool.Newitem());
            Assert.Equal(2, pool.Cast<GameObject>().Count());

            pool.RestItem(a);
            Assert.False(a.activeSelf);
            Assert.Same(a, pool.Newitem());
        }

        [Fact]
        public void TTT_SaveThenLoadBringsBackHealthAndExperience_AndASecondCopyGoes()
        {
            var first = Build(() => new GameObject("Keeper").AddComponent<TTT>());
            first.f_health = 42f; first.f_experience = 7.5f;
            first.Load();   // no save yet: the values stay
            Assert.Equal(42f, first.f_health);
            first.Save();
            Assert.Equal(8, new FileInfo(Path.Combine(SaveDir, "playerInfo.dat")).Length);

            first.f_health = 0; first.f_experience = 0;
            first.Load();
            Assert.Equal(42f, first.f_health);
            Assert.Equal(7.5f, first.f_experience);

            var second = new GameObject("Second").AddComponent<TTT>();
            Engine.Step();
            Assert.True(second == null);
            Assert.True(first != null);
            TTT.GObj_control = null;
        }

        [Fact]
        public void ReloadScene_TheRKeyOrItsButtonBuildsTheCurrentSceneAnew()
        {
            // Reload goes by index, so the scene reloaded is not the first one.
            int builds = 0;
            Engine.RegisterScene("First", () => new GameObject("Other"));
            Engine.RegisterScene("Second", () => { builds++; new GameObject("Reloader").AddComponent<ReloadScene>(); });
            Engine.LoadNow("Second");
            Engine.Step();
            GameObject before = Find("Reloader");

            Input.PressKey(KeyCode.R);
            Engine.Step();
            Assert.Equal("Second", Application.loadedLevelName);
            Assert.Equal(2, builds);
            Assert.True(before == null);

            GUILayout.Pressed.Add("Reload");
            Engine.Step();
            Assert.Equal(3, builds);
            NoErrors();
        }

        [Fact]
        public void ClickOrTapToExplode_ATapOnItExplodesAndRemovesIt_ATapOnSomethingElseDoesNothing()
        {
            Camera cam = null;
            GameObject cube = null, crate = null;
            Engine.Build(() =>
            {
                cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
                cam.transform.position = new Vector3(0, 0, -10);
                cube = new GameObject("Cube");
                cube.transform.position = new Vector3(2, 1, 0);
                cube.AddComponent<BoxCollider>();
                cube.AddComponent<ClickOrTapToExplode>();
                cube.AddComponent<MeshExploder>();
                crate = new GameObject("Crate");
                crate.transform.position = new Vector3(-2, 0, 0);
                crate.AddComponent<BoxCollider>();
            });
            Engine.Step();

            Input.Tap(cam.WorldToScreenPoint(crate.transform.position));
            Engine.Step();
            Assert.True(cube != null);
            Assert.Null(Find("Cube Fragments"));

            Input.Tap(cam.WorldToScreenPoint(cube.transform.position));
            Engine.Step();
            Assert.True(cube == null);
            Assert.NotNull(Find("Cube Fragments"));
            NoErrors();
        }

        [Fact]
        public void DestroyAfterTime_RemovesItsObjectOnceTheTimeIsUp()
        {
            var effect = Build(() =>
            {
                var d = new GameObject("Effect").AddComponent<DestroyAfterTime>();
                d.waitTime = 1f;
                return d;
            });
            Engine.Run(0.9f);
            Assert.True(effect != null);
            Engine.Run(0.2f);
            Assert.True(effect == null);
        }

        [Fact]
        public void DestroyOnFadeCompletion_FreesTheMeshAndRemovesTheObjectOnFadeCompleted()
        {
            var pieces = Build(() =>
            {
                var g = new GameObject("Fragments");
                g.AddComponent<MeshFilter>().sharedMesh = new Mesh();
                return g.AddComponent<DestroyOnFadeCompletion>();
            });
            Mesh mesh = pieces.GetComponent<MeshFilter>().sharedMesh;
            Engine.Step();

            pieces.SendMessage("FadeCompleted");
            Assert.True(mesh == null);
            Engine.Step();
            Assert.True(pieces == null);
            NoErrors();
        }

        [Fact]
        public void DontDestroy_ItsObjectOutlivesASceneLoadAndTheOthersDoNot()
        {
            GameObject kept = null, plain = null;
            Engine.RegisterScene("A", () => { kept = new GameObject("Kept"); kept.AddComponent<Dont_Destroy>(); plain = new GameObject("Plain"); });
            Engine.RegisterScene("B", () => { });
            Engine.LoadNow("A");
            Engine.LoadNow("B");
            Assert.True(kept != null && kept.activeInHierarchy);
            Assert.True(plain == null);
        }

        [Fact]
        public void ParticleCheck_LogsWhatEntersItsTriggerCollidesOrHitsItWithParticles()
        {
            GameObject rock = null;
            var check = Build(() =>
            {
                var c = new GameObject("Check").AddComponent<test_ParticleCheck>();
                c.gameObject.AddComponent<BoxCollider>().isTrigger = true;
                rock = new GameObject("Rock");
                rock.transform.position = new Vector3(5, 0, 0);
                rock.AddComponent<BoxCollider>();
                rock.AddComponent<Rigidbody>().isKinematic = true;
                return c;
            });
            Debug.Lines.Clear();
            rock.transform.position = Vector3.zero;
            Engine.Step();
            check.SendMessage("OnCollisionEnter", new Collision { gameObject = rock, collider = rock.GetComponent<Collider>() });
            check.SendMessage("OnParticleCollision", new GameObject("Sparks"));
            Assert.Equal(new[] { "Rock", "collision : Rock", "pc : Sparks" }, Debug.Lines);
        }
    }
}
