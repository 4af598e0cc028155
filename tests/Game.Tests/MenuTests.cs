/*
 * Menu buttons run in the host: pause, the quit and reset confirmations, the restart allowance on
 * menus and holes, and the advert reward. Output is split on a marker string so each dump can be
 * checked separately. Restart counts are read from the RestartText labels and from restartPref.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>Pause, quit, reset data, restarts and the advert reward.</summary>
    public class MenuTests
    {
        [Fact]
        public void PauseStopsTimeAndResumeRebuildsTheMenu()
        {
            // The timer text captured at pause must appear unchanged after a 1-second paused wait
            // and must differ after resume. The icon alpha and the blur change with each toggle,
            // and ScoreboardButton is instantiated once per PauseMenu click.
            Play p = Play.Run("timed", "scene 1-1; wait 0.5; click Canvas/PauseButton PauseMenu; show; wait 1; show; click Canvas/PauseButton PauseMenu; wait 0.5; show",
                "currentHolePref i 1");
            string[] screens = p.Output.Split("Ball ");
            string paused = Regex.Match(screens[0], "TimerUI: [0-9.]+").Value;
            Assert.Contains("Sound click", screens[0]);
            Assert.Contains("Canvas/PauseButton/pIcon: #FFFFFFFF", screens[0]);
            Assert.Contains("blur on", screens[1]);
            Assert.Contains(paused, screens[1]);
            Assert.Contains("blur off", screens[3]);
            Assert.DoesNotContain(paused, screens[2]);
            Assert.Contains("Canvas/PauseButton/pIcon: #FFFFFF96", screens[2]);
            Assert.Equal(2, Regex.Matches(p.Output, "Instantiate ScoreboardButton").Count);
        }

        [Fact]
        public void QuitShowsAndHidesTheConfirmButton()
        {
            // Each QuitMenu click plays a click and instantiates YesQuit. The icon goes from full
            // to reduced alpha between the two dumps.
            Play p = Play.Run("classic", "scene 0-menu; click Canvas/QuitButton QuitMenu; show; click Canvas/QuitButton QuitMenu; show");
            string[] screens = p.Output.Split("Canvas/resetText");
            Assert.Contains("Canvas/QuitButton/qIcon: #FFFFFFFF", screens[0]);
            Assert.Contains("Canvas/QuitButton/qIcon: #FFFFFF64", screens[1]);
            Assert.Equal(2, Regex.Matches(p.Output, "Sound click").Count);
            Assert.Equal(2, Regex.Matches(p.Output, "Instantiate YesQuit").Count);
        }

        [Fact]
        public void ResetAsksForConfirmation()
        {
            // Before RequestReset the Reset button is listed and no YesReset exists. Afterwards
            // the prompt with yes and no replaces Reset.
            Play p = Play.Run("classic", "scene 0-menu; show; click Canvas/Reset RequestReset; show");
            string[] screens = p.Output.Split("Sound click");
            Assert.DoesNotContain("YesReset", screens[0]);
            Assert.Contains("Canvas/Reset: reset", screens[0]);
            Assert.Contains("Canvas/resetText: Are you sure?", screens[1]);
            Assert.Contains("Canvas/YesReset: yes", screens[1]);
            Assert.Contains("Canvas/NoReset: no", screens[1]);
            Assert.DoesNotContain("Canvas/Reset:", screens[1]);
        }

        [Fact]
        public void FirstLaunchSavesThirtyRestartsAndGamesShowTheAllowance()
        {
            // With no restartPref, the menu saves and shows 30, while a hole shows 03.
            Play p = Play.Run("classic", "scene 0-menu; show; scene 0-courses; scene 1-1; show");
            Assert.Contains("Canvas/RestartButton/RestartText: 30 #", p.Output);
            Assert.Contains("Canvas/RestartText: 03 #", p.Output);
            Assert.Equal("30", p.Pref("restartPref"));
        }

        [Fact]
        public void TheAllowanceIsShownFromTheFirstScene()
        {
            // A show before any scene load already prints a RestartText at the root rather than
            // under Canvas.
            Play p = Play.Run("classic", "show; scene 0-courses; scene 1-1; show");
            Assert.Contains("\nRestartText: 03 #", p.Output);
            Assert.Contains("Canvas/RestartText: 03 #", p.Output);
        }

        [Theory]
        [InlineData("0", "2", "02")]
        [InlineData("1", "1", "03")]
        public void AllowanceFollowsRestartsUnlessPaid(string bought, string restarts, string shown)
        {
            // The hole label shows 02 for two restarts left and 03 when paid, even with one left.
            Play p = Play.Run("classic", "scene 0-menu; scene 0-courses; scene 1-1; show", "hasBoughtGame i " + bought, "restartPref i " + restarts);
            Assert.Contains("Canvas/RestartText: " + shown + " #", p.Output);
        }

        [Fact]
        public void PaidGameHidesTheMenuRestartButtonButNotOnTheAdvertsMap()
        {
            // When the game is paid, the menu lists no RestartText, but the adverts scene still
            // shows the saved 12.
            Play p = Play.Run("classic", "scene 0-menu; show; scene 0-adverts; show", "hasBoughtGame i 1", "restartPref i 12");
            string[] screens = p.Output.Split("Loaded scene 0-adverts");
            Assert.DoesNotContain("RestartText", screens[0]);
            Assert.Contains("Canvas/RestartButton/RestartText: 12 #", screens[1]);
        }

        [Fact]
        public void AdvertRewardAddsFiveRestarts()
        {
            // At 1.1 seconds the label still reads 07 with BigRestart present. By 1.3 seconds it
            // reads 12 and BigRestart is gone, and after a further second BigRestart is shown
            // again.
            Play p = Play.Run("classic", "scene 0-adverts; click RestartManager AnimateReward; wait 1.1; show; wait 0.2; show; wait 1; show", "restartPref i 7");
            string[] screens = p.Output.Split("Canvas/AdMsg");
            Assert.Contains("Canvas/RestartButton/RestartText: 07 #", screens[0]);
            Assert.Contains("Canvas/BigRestart", screens[0]);
            Assert.Contains("Canvas/RestartButton/RestartText: 12 #", screens[1]);
            Assert.DoesNotContain("Canvas/BigRestart", screens[1]);
            Assert.Contains("Canvas/BigRestart", screens[2]);
            Assert.Equal("12", p.Pref("restartPref"));
        }
    }
}
