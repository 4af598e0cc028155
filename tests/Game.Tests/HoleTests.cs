/*
 * Single holes are played in the host, and the tests check the printed dumps, sounds, instantiated
 * objects and saved strokes. Scripts mix pixel drags, timed waits, forced collisions given as a
 * name and a force, and show commands. Several tests split Output on "Ball " so that each dump can
 * be checked alone.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>Playing a hole: display, shots, losing the ball, next hole, replay, colours, show and hide.</summary>
    public class HoleTests
    {
        [Fact]
        public void ClassicShowsParAndStrokes()
        {
            // Par comes from par7Pref for the current hole, and one 400-pixel drag counts one
            // stroke. In classic mode the timer label stays empty.
            Play p = Play.Run("classic", "scene 1-7; show; drag 540 900 540 500; show", "currentHolePref i 7", "par7Pref i 3");
            Assert.Contains("Canvas/ParUI: 3 #", p.Output);
            Assert.Contains("Canvas/ShotsUI: 0 #", p.Output);
            Assert.Contains("Canvas/ShotsUI: 1 #", p.Output);
            Assert.Contains("Canvas/TimerUI:  #", p.Output);
        }

        [Fact]
        public void TimedRunsTheTimer()
        {
            // The timer shows waited time, 1.0 then 2.0, while the par label is empty.
            Play p = Play.Run("timed", "scene 1-1; wait 1; show; wait 1; show", "currentHolePref i 1");
            Assert.Contains("Canvas/TimerUI: 1.0", p.Output);
            Assert.Contains("Canvas/TimerUI: 2.0", p.Output);
            Assert.Contains("Canvas/ParUI:  #", p.Output);
        }

        [Fact]
        public void ALongDragShootsAndAShortOneDoesNothing()
        {
            // The first drag of 200 pixels only prints a faded aim. The second, of 1200 pixels,
            // prints a ready aim, plays the jump sound, counts one stroke and saves it to
            // score1Pref.
            Play p = Play.Run("classic", "scene 1-1; drag 540 900 540 700; show; drag 540 1500 540 300; wait 0.1; show", "currentHolePref i 1");
            Assert.Contains("Aim (0.00, -0.31) to (0.00, -1.35), faded", p.Output);
            Assert.Contains("Aim (0.00, 2.81) to (0.00, -3.44), ready\nSound jump at volume 0.110\n", p.Output);
            // Exactly one jump sound confirms that the short drag shot nothing.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(p.Output, "Sound jump"));
            Assert.Contains("Canvas/ShotsUI: 1 #", p.Output);
            Assert.Contains("Ball (-1.50, -0.58)", p.Output);
            Assert.Equal("1", p.Pref("score1Pref"));
        }

        [Fact]
        public void TimedShotsCountNoStroke()
        {
            // In timed mode a shot plays its sound but leaves score1Pref at the seeded 0.
            Play p = Play.Run("timed", "scene 1-1; drag 540 900 540 500", "currentHolePref i 1", "score1Pref i 0");
            Assert.Contains("Sound jump", p.Output);
            Assert.Equal("0", p.Pref("score1Pref"));
        }

        [Fact]
        public void TheBallComesBackWhenLost()
        {
            Play p = Play.Run("classic", "scene 1-1; drag 540 900 100 900; wait 0.3; show; wait 1; show; hit ground 15; hit spikes 3; show", "currentHolePref i 1");
            // Each dump's canvas lines come before its Ball line. So piece k starts with the ball
            // position of dump k and then holds the canvas of dump k+1.
            string[] screens = p.Output.Split("Ball ");
            Assert.DoesNotContain("(-1.50, -3.00)", screens[1]);
            Assert.StartsWith("(-1.50, -3.00)", screens[2]);
            // A ground hit of force 15 spawns debris and then a splatter at the ball's position. A
            // spike hit spawns a splatter and then a kill particle there.
            Assert.Matches("Instantiate DebrisParticle\\(Clone\\) at \\(-1.50, -3.00\\)\nInstantiate Splatter\\d\\(Clone\\)", p.Output);
            Assert.Matches("Instantiate Splatter\\d\\(Clone\\) at \\(-1.50, -3.00\\)\nInstantiate KillParticle\\(Clone\\)", p.Output);
            Assert.StartsWith("(-1.50, -3.00)", screens[3]);
        }

        [Fact]
        public void SpikesStillKillAfterSeventyFiveSplatters()
        {
            // All 76 spike hits must spawn a kill particle, so passing 75 splatters must not stop
            // kills.
            Play p = Play.Run("classic", "scene 1-1; " + string.Concat(Enumerable.Repeat("hit spikes 3; ", 76)), "currentHolePref i 1");
            Assert.Equal(76, Regex.Matches(p.Output, "Instantiate KillParticle").Count);
        }

        [Fact]
        public void ASoftGroundHitLeavesNoMark()
        {
            // Force 4, unlike the force 15 above, leaves no debris and no splatter.
            Play p = Play.Run("classic", "scene 1-1; hit ground 4", "currentHolePref i 1");
            Assert.DoesNotContain("Debris", p.Output);
            Assert.DoesNotContain("Splatter", p.Output);
        }

        [Fact]
        public void NextHoleGoesOn()
        {
            // NextHole from hole 6 loads scene 1-7, saves 7 as the current hole and shows
            // par7Pref.
            Play p = Play.Run("classic", "scene 1-6; click GameManager NextHole; show", "currentHolePref i 6", "par7Pref i 3");
            Assert.Contains("Loaded scene 1-7", p.Output);
            Assert.Contains("Canvas/ParUI: 3 #", p.Output);
            Assert.Equal("7", p.Pref("currentHolePref"));
        }

        [Fact]
        public void ReplayReloadsTheHole()
        {
            Play p = Play.Run("classic", "scene 2-4; drag 540 900 540 500; click Canvas/Scoreboard/RestartB Restart; show", "currentHolePref i 4");
            // Restart reloads the same scene, so it loads twice, and the shot count shown
            // afterwards is back to 0 despite the earlier drag.
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(p.Output, "Loaded scene 2-4").Count);
            Assert.EndsWith("Canvas/ShotsUI: 0 #FFFFFFFF", p.Output.Split("\nCanvas/TimerUI")[0]);
        }

        [Fact]
        public void CourseColours()
        {
            // Course 3 and course 9 get different camera and gradient colours, and course 3 also
            // gets its icon colour checked.
            Play p = Play.Run("classic", "scene 3-2; show; scene 9-1; show");
            Assert.Contains("Canvas/Icon: #5A8385FF", p.Output);
            Assert.Contains("camera (0.00, 0.00) #5A8385FF, gradient #1B7498FF", p.Output);
            Assert.Contains("camera (0.00, 0.00) #384B4FFF, gradient #5B8C5AFF", p.Output);
        }

        [Fact]
        public void ShowAndHide()
        {
            // Disabled children vanish from the dump and return when enabled. Disabling Canvas
            // hides every Canvas line until it is enabled again.
            Play p = Play.Run("classic", "scene 1-1; click Canvas/Tip disableObject; click Canvas/Scoreboard disableObject; show; "
                + "click Canvas/Tip enableObject; click Canvas/Scoreboard enableObject; show; click Canvas disableObject; show; click Canvas enableObject; show",
                "currentHolePref i 1");
            string[] screens = p.Output.Split("Ball ");
            Assert.DoesNotContain("Canvas/Tip", screens[0]);
            Assert.DoesNotContain("Canvas/Scoreboard/NextB", screens[0]);
            Assert.Contains("Canvas/Tip: drag", screens[1]);
            Assert.Contains("Canvas/Scoreboard/NextB: next", screens[1]);
            Assert.DoesNotContain("Canvas/", screens[2]);
            Assert.Contains("Canvas/ParUI", screens[3]);
        }
    }
}
