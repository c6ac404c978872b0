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
    }
}
