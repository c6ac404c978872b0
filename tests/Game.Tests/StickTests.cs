/*
 * Drives the hero with the virtual sticks through Host.Do commands and reads his position, his
 * facing and his animator values. A stick is given an angle in degrees clockwise from up, so "left
 * 90" pushes the left stick to the right, and "off" lifts it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The left stick walks the hero; with the right stick held he walks backwards away from the aim.</summary>
    public class StickTests : WorldPlay
    {
        [Fact]
        public void LeftStick_WalksThatWayRampingUpAndStopsWhenLifted()
        {
            NewGame();
            Vector3 start = Hero.transform.position;
            Assert.Equal("", Host.Do("left 90"));
            Wait(0.5f);
            Vector3 half = Hero.transform.position;
            Wait(0.5f);
            Vector3 second = Hero.transform.position;
            Assert.True(half.z < start.z - 0.1f, "the right-pushed stick walks the hero along -z");
            // He turns toward his walk, so his facing is about 180 degrees.
            Assert.InRange(Hero.transform.eulerAngles.y, 179f, 181f);
            Assert.True(start.z - half.z < half.z - second.z, "the second half second covers more ground");

            Assert.Equal("", Host.Do("left off"));
            Vector3 stopped = Hero.transform.position;
            Wait(0.5f);
            // Once the stick is lifted he stops at once, and the animator's speed is 0.
            Assert.Equal(stopped, Hero.transform.position);
            Assert.Equal(0f, Hero.Anim_this.GetFloat("f_speed"));

            // Lifted while the loading page hides the sticks, it lets go: the hero stands after arriving.
            Host.Do("left 90");
            Goto("GateWay");
            // During the load the left stick object is gone, so the lift is sent while the stick
            // is hidden.
            Assert.Null(GameObject.FindWithTag("JoyStick_L"));
            Assert.Equal("", Host.Do("left off"));
            Arrive("cave1");
            Vector3 arrived = Hero.transform.position;
            Wait(0.5f);
            Assert.Equal(arrived, Hero.transform.position);
        }

        [Fact]
        public void WithTheRightStickHeld_MovingAwayFromTheAimWalksBackwardsFacingTheAim()
        {
            NewGame();
            Host.Do("right 0");
            Host.Do("left 135");
            int frames = 0, back = 0;
            for (int i = 0; i < 30; i++)
            {
                // Steps the 30 frames one at a time, so the back-walk flag is read on each of
                // them.
                Engine.Step();
                frames++;
                if (Hero.Anim_this.GetBool("is_backwalk")) back++;
            }
            NoErrors();
            Assert.Equal(frames, back);
            // He keeps facing the aim, about 90 degrees, while he walks away from it.
            Assert.InRange(Hero.transform.eulerAngles.y, 89f, 91f);
        }
    }
}
