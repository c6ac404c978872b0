// Shared set-up: the engine is one static player, so tests run one at a time, each on a fresh
// player whose saves go to a temporary folder.
using System;
using System.IO;
using System.Linq;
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
            // Statics live as long as the player: a new run starts them empty.
            ((System.Collections.Generic.Queue<float>)typeof(ExplosionLimit).GetField("explosionTimes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
            UnityEngine.Random.InitState(1);
            UIManager.CharAbillity_Jewel = 0;
            Engine.FrameStep = 0.02f;
            Engine.Reset();
        }

        public virtual void Dispose()
        {
            Engine.Reset();
            try { Directory.Delete(SaveDir, true); } catch (IOException) { }
        }

        /// <summary>Taps as a finger would and fails on any error the game logged on the way.</summary>
        protected void Tap(string name)
        {
            Assert.Equal("", Host.Tap(name));
            NoErrors();
        }

        protected void Wait(float seconds)
        {
            Host.Wait(seconds);
            NoErrors();
        }

        protected static void NoErrors()
        {
            string errors = string.Join("\n", Engine.Errors.Select(e => e.ToString()));
            Engine.Errors.Clear();
            Assert.True(errors.Length == 0, errors);
        }

        protected static GameObject Find(string name) => GameObject.Find(name);
        protected static string Label(string name) => Find(name).GetComponent<UILabel>().text;
        protected static string Sprite(string name) => Find(name).GetComponent<UISprite>().spriteName;
        protected static UIManager Hud => GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        protected static PlayerControl Hero => GameObject.FindWithTag("Player_").GetComponent<PlayerControl>();

        /// <summary>From the title, makes a character of that type (0 fire, 1 ice, 2 lightning) in slot 0 and plays it into Town.</summary>
        protected void NewGame(int type = 0)
        {
            Host.Start();
            Tap("Btn_GameStart");
            Tap("Slot0_NewGame");
            for (int i = 0; i < type; i++) Tap("Btn_Next");
            Tap("Btn_Generate");
            Tap("Btn_Skip");
            Wait(4f);
            Assert.Equal("Town", Application.loadedLevelName);
        }

        /// <summary>The hero stands at that NPC: its menu opens, and a frame later its buttons are live.</summary>
        protected void AtNpc(Root_Common.NPC_Menus menu)
        {
            Hud.UINPCWindow(menu, true);
            Wait(0.1f);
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
