using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Jobs 18 and 28: the camera that follows and shakes, and the portal home.</summary>
    public class CameraPortalTests : Play
    {
        static Transform Cam => GameObject.FindWithTag("PlayerCam").transform;

        [Fact]
        public void Camera_FollowsTheHeroAsHeWalksAndSettlesBackAfterAShake()
        {
            NewGame();
            Host.Do("left 90");
            Wait(2f);
            Host.Do("left off");
            Wait(2f);
            Assert.True(Vector3.Distance(Cam.position, Hero.transform.position) < 0.05f);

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
    }
}
