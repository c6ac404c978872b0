// Shared set-up: the engine is one static player, so tests run one at a time, each on a fresh
// player whose saves go to a temporary folder.
using System;
using System.IO;
using GameHost;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public abstract class Play : IDisposable
    {
        protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        protected readonly Host Host = new Host();

        protected Play()
        {
            Directory.CreateDirectory(SaveDir);
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", SaveDir);
            UnityEngine.Random.InitState(1);
            Engine.Reset();
        }

        public virtual void Dispose()
        {
            Engine.Reset();
            try { Directory.Delete(SaveDir, true); } catch (IOException) { }
        }

        /// <summary>Runs a builder as a scene's load would, so fields are set before Awake.</summary>
        protected static T Build<T>(Func<T> make)
        {
            T made = default;
            Engine.Build(() => made = make());
            return made;
        }
    }
}
