using Xunit;

namespace Game.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Starts()
        {
            Play p = Play.Run("classic", "scene 0-menu; show");
            Assert.Contains("Canvas/RestartButton/RestartText: 30", p.Output);
            Assert.Equal("30", p.Pref("restartPref"));
        }
    }
}
