/*
 * Plays a new game through Host commands and simulated waits to check that the player camera
 * follows the hero and settles after a shake, and that the portal charge starts only in a cave.
 * Each cave test first runs InCaveOne to reach cave1. The portal tests then read
 * Hud.Check_UsePortal and the UI_portal image to see whether a charge is running, and read the
 * loaded level name to see whether it ended in Town.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The camera that follows and shakes, and the portal home.</summary>
    public class CameraPortalTests : WorldPlay
    {
        /// <summary>
        /// Looked up by tag on every read, so after a scene load it returns whatever camera is
        /// tagged then.
        /// </summary>
        static Transform Cam => GameObject.FindWithTag("PlayerCam").transform;

        [Fact]
        public void Camera_FollowsTheHeroAsHeWalksAndSettlesBackAfterAShake()
        {
            NewGame();
            Host.Do("left 90");
            Wait(2f);
            Host.Do("left off");
            Wait(2f);
            // The camera is expected to sit on the hero's own position within 0.05, not at an
            // offset from it.
            Assert.True(Vector3.Distance(Cam.position, Hero.transform.position) < 0.05f);

            // The settled spot is the reference: 0.1 s into the shake the camera must be more than
            // 0.01 away, and 0.7 s in it must be back within 0.01.
            Vector3 rest = Cam.position;
            Hero.Action_CamShake();
            Wait(0.1f);
            Assert.True(Vector3.Distance(Cam.position, rest) > 0.01f);
            Wait(0.6f);
            Assert.True(Vector3.Distance(Cam.position, rest) < 0.01f);
        }

        [Fact]
        public void Portal_DoesNothingInTown()
        {
            NewGame();
            Tap("Btn_Portal");
            Assert.False(Hud.Check_UsePortal());
            Assert.False(Hud.UI_portal.gameObject.activeSelf);
        }
    
        /// <summary>
        /// Shared setup for the cave tests: a new game, the gateway, then a wait until cave1 has
        /// loaded.
        /// </summary>
        void InCaveOne()
        {
            NewGame();
            Goto("GateWay");
            Arrive("cave1");
        }

        [Fact]
        public void Portal_InACaveChargesAndLeftAloneEndsInTown()
        {
            InCaveOne();
            Tap("Btn_Portal");
            Assert.True(Hud.Check_UsePortal());
            Assert.True(Hud.UI_portal.gameObject.activeSelf);
            Wait(1.5f);
            // Half a charge after 1.5 s means about 3 s to fill; WaitUntil then allows up to 3 s
            // more for Town to load.
            Assert.InRange(Hud.UI_portal.fillAmount, 0.4f, 0.6f);
            WaitUntil(() => Application.loadedLevelName == "Town", 3f, "Town");
            // After the load the hero is given 1.2 s before his position is compared to the town
            // spawn.
            Wait(1.2f);
            Near(GameHost.Scenes.TownSpawn, HeroAt);
            Assert.False(Hud.Check_UsePortal());
        }

        [Fact]
        public void Portal_AStickMoveOrAnEnemyHitCancelsTheCharge()
        {
            InCaveOne();
            Tap("Btn_Portal");
            // The stick is released straight after it is pushed, so even a momentary move must
            // cancel the charge.
            Host.Do("left 0");
            Host.Do("left off");
            Assert.False(Hud.Check_UsePortal());
            Assert.False(Hud.UI_portal.gameObject.activeSelf);

            Tap("Btn_Portal");
            Wait(1f);
            // The hit lands 1 s into a fresh charge; the 3 s wait after it outlasts a full charge,
            // so still being in cave1 shows the charge was cancelled.
            Hud.EnemyDamage(Root_Common.SpawnList.Enemy_Skull, Root_Common.EnemyClass.EClass_Easy);
            Assert.False(Hud.Check_UsePortal());
            Wait(3f);
            Assert.Equal("cave1", Application.loadedLevelName);
        }
    }
}
