using Xunit;

namespace Game.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void MenuSceneLoads()
        {
            var p = new Play("0_Menu");
            Assert.Contains("scene 0_Menu", p.Show());
        }
    }
}
