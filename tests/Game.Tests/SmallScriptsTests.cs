/*
 * Runs the small scripts of the Samples scene through host commands (key, gui, touch, send) and
 * checks scene reloads, a mesh that explodes into fragments, TTT's save file, and the particle
 * check's log in Town. Destroyed Unity objects are tested with == null, because Unity's equality
 * operator reports them as null while the C# reference is still set.
 */
using System;
using System.IO;
using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The small scripts in the host's "Samples" scene, and test_ParticleCheck in Town.</summary>
    public class SmallScriptsTests : Play
    {
        [Fact]
        public void ReloadScene_TheRKeyOrItsButtonBuildsTheSceneAnew_WhereTTTKeepsItsFirstCopy()
        {
            Host.Start(Scenes.SamplesScene);
            GameObject cube = Find("Cube");
            TTT keeper = UnityEngine.Object.FindObjectOfType<TTT>();

            // Reload goes by index, and Samples is not the first scene.
            Assert.Equal("", Host.Do("key R"));
            Assert.Equal(Scenes.SamplesScene, Application.loadedLevelName);
            Assert.True(cube == null);
            cube = Find("Cube");
            Assert.NotNull(cube);
            // The reload does not rebuild TTT: the single TTT left is the same instance found
            // before.
            Assert.Same(keeper, Assert.Single(UnityEngine.Object.FindObjectsOfType<TTT>()));

            Assert.Equal("", Host.Do("gui Reload"));
            Assert.True(cube == null);
            Assert.NotNull(Find("Cube"));
            NoErrors();
        }

        [Fact]
        public void ClickOrTapToExplode_ATouchOnTheCubeExplodesIt_ItsFragmentsGoWithTheirMeshWhenTheFadeEnds()
        {
            Host.Start(Scenes.SamplesScene);
            GameObject cube = Find("Cube");
            Assert.Equal("", Host.Do("touch Cube"));
            // The touched cube is gone at once, replaced by a CubeMesh Fragments object that has
            // its own mesh.
            Assert.True(cube == null);
            GameObject pieces = Find("CubeMesh Fragments");
            Mesh mesh = pieces.GetComponent<MeshFilter>().sharedMesh;
            Assert.True(mesh != null);

            Wait(0.9f);
            Assert.True(pieces != null);
            // The fragments are still there at 0.9 s and gone by 1.1 s, and their mesh is
            // destroyed with them.
            Wait(0.2f);
            Assert.True(pieces == null);
            Assert.True(mesh == null);
        }

        [Fact]
        public void TTT_SaveWritesPlayerInfoDat_LoadReadsItBack()
        {
            Host.Start(Scenes.SamplesScene);
            TTT keeper = Find("GameControl").GetComponent<TTT>();
            string file = Path.Combine(SaveDir, "playerInfo.dat");
            Assert.Equal("", Host.Do("send GameControl Load"));   // no save yet: the values stay
            Assert.Equal(100f, keeper.f_health);
            Assert.Equal("", Host.Do("send GameControl Save"));
            byte[] saved = File.ReadAllBytes(file);
            // The file holds two floats, health at byte 0 and experience at byte 4; the file
            // written by hand below follows the same layout.
            Assert.Equal(new[] { 100f, 0f }, new[] { BitConverter.ToSingle(saved, 0), BitConverter.ToSingle(saved, 4) });

            File.WriteAllBytes(file, BitConverter.GetBytes(42f).Concat(BitConverter.GetBytes(7.5f)).ToArray());
            Assert.Equal("", Host.Do("send GameControl Load"));
            Assert.Equal(42f, keeper.f_health);
            Assert.Equal(7.5f, keeper.f_experience);
            NoErrors();
        }

        [Fact]
        public void ParticleCheck_InTownLogsWhatEntersIt_AndShowPrintsEachLineOnce()
        {
            NewGame();
            // The first Show takes all earlier output, so the next one holds only what entering
            // the particle check logged; a third call no longer has that line.
            Host.Show();
            Assert.Equal("", Host.Do("goto ParticleCheck"));
            Assert.Contains("log: Player_(Clone)", Host.Show().Split('\n'));
            Assert.DoesNotContain("log: Player_(Clone)", Host.Show());
        }
    }
}
