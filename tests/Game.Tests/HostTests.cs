using Xunit;

namespace Game.Tests
{
    public class HostTests : Play
    {
        [Fact]
        public void Host_StartsOnTheTitleSceneAndAnswersShow()
        {
            Host.Start();
            Host.Wait(0.5f);
            Assert.StartsWith("scene: Title_select", Host.Show());
            Assert.StartsWith("unknown command", Host.Do("fly"));
        }
    }
}
