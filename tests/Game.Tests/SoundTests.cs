/*
 * Checks the music on the SoundCenter source and the Sound_Effect objects that play one-off
 * sounds, in Town and around the hero's death and revival.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Root_Common;

namespace Game.Tests
{
    /// <summary>The area music, pooled effect sounds, and the sound at death and revival.</summary>
    public class SoundTests : Play
    {
        static AudioSource Music => GameObject.FindWithTag("SoundCenter").GetComponent<AudioSource>();
        static Sound_Effect[] Playing => Object.FindObjectsOfType<Sound_Effect>();

        [Fact]
        public void EnteringTownPlaysItsMusicAndAButtonPlaysAPooledEffectThatGoesBackWhenItEnds()
        {
            NewGame();
            Assert.Equal("BGM_Town", Music.clip.name);
            Assert.True(Music.isPlaying && Music.loop);

            AtNpc(NPC_Menus.Store);
            Tap("Store_Exit");
            // The store's exit button plays exactly one effect, the click, and it is gone 0.6 s
            // later.
            Sound_Effect effect = Assert.Single(Playing);
            Assert.Equal("Effect_BtnClick", effect.GetComponent<AudioSource>().clip.name);
            Wait(0.6f);
            Assert.Empty(Playing);
        }

        [Fact]
        public void DeathPlaysItsMusicAndSilencesEffects_RevivalBringsBackBoth()
        {
            NewGame();
            Hud.Set_UIUpdateType(UIUpdateType.HP, -1000);
            Wait(1.5f);
            Assert.Equal("BGM_Death", Music.clip.name);
            Wait(0.6f);
            Hud.PauseCenter(UIPauseType.State_Die);
            // Once the die pause is applied, no effect is playing.
            Assert.Empty(Playing);

            // The hero is given one jewel before the revival tap; Play resets this static to 0 for
            // every test.
            UIManager.CharAbillity_Jewel = 1;
            Tap("BTN_Revival");
            Assert.Equal("BGM_Town", Music.clip.name);
            AtNpc(NPC_Menus.Store);
            Tap("Store_Exit");
            // After revival a button plays its effect again.
            Assert.Single(Playing);
        }
    }
}
