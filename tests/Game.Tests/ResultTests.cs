/*
 * Reaching the target is tested in classic and timed holes, checking the result text and colour,
 * the sound, the scoreboard and the saved values. Strokes builds repeated 400-pixel drags. Timer
 * reads the printed timer, so expected times and differences are computed from the run itself.
 * Timed tests compare against seeded best times stored both per course hole and under the plain
 * hole key.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
    /// <summary>Reaching the target (HitTarget, ResultController, LevelManager): results, scoreboard, saved play counts and times.</summary>
    public class ResultTests
    {
        /// <summary>
        /// Takes the first TimerUI number in Output and parses it with the invariant culture, so a
        /// value like 1.25 reads the same under any locale.
        /// </summary>
        static decimal Timer(Play p) => decimal.Parse(Regex.Match(p.Output, "Canvas/TimerUI: ([0-9.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
        static string Strokes(int n) => string.Concat(Enumerable.Repeat("drag 540 900 540 500; ", n));

        [Fact]
        public void ClassicHoleInOne()
        {
            // One stroke on par 2 shows PERFECT!, and a force-25 hit plays ping at full volume and
            // moves the camera off the origin. Later dumps show blur off with the green sound,
            // then blur on.
            Play p = Play.Run("classic", "scene 1-1; " + Strokes(1) + "hit Target 25; wait 0.1; show; wait 0.2; show; wait 1.2; show",
                "currentHolePref i 1", "par1Pref i 2");
            string[] screens = p.Output.Split("Ball ");
            Assert.Contains("Sound ping at volume 1.000", screens[0]);
            Assert.DoesNotContain("camera (0.00, 0.00)", screens[1]);
            Assert.Contains("Canvas/ResultUI: PERFECT! #FFDA4AFF", screens[1]);
            Assert.Contains("blur off", screens[2]);
            Assert.Contains("Sound green", screens[2]);
            Assert.Contains("blur on", screens[3]);
            // Hole 1 is not the last, so no CoursesB button appears and no play count is saved.
            Assert.DoesNotContain("Canvas/Scoreboard/CoursesB", screens[2]);
            Assert.DoesNotContain("Sound complete", p.Output);
            Assert.DoesNotContain("playsCourse1ClassicPref", p.Prefs.Keys);
        }

        [Fact]
        public void ASoftHitDoesNotShake()
        {
            // Force 20, unlike 25, leaves the camera at the origin.
            Play p = Play.Run("classic", "scene 1-1; hit Target 20; wait 0.1; show", "currentHolePref i 1");
            Assert.Contains("camera (0.00, 0.00)", p.Output);
        }

        [Theory]
        [InlineData(2, 2, "PAR #FFFFFFFF", "white")]
        [InlineData(2, 4, "+2 #FF7878FF", "red")]
        [InlineData(3, 2, "-1 #78FF78FF", "green")]
        public void ClassicResultAgainstPar(int par, int strokes, string result, string sound)
        {
            // The result is strokes minus par: 2 on par 2 shows PAR in white, 4 on par 2 shows +2
            // in red, and 2 on par 3 shows -1 in green.
            Play p = Play.Run("classic", "scene 1-2; " + Strokes(strokes) + "hit Target 5; wait 0.3; show; wait 1.2",
                "currentHolePref i 2", "par2Pref i " + par);
            Assert.Contains("Canvas/ResultUI: " + result, p.Output);
            Assert.Contains("Sound " + sound, p.Output);
        }

        [Fact]
        public void ClassicLastHoleCountsThePlayOncePerRun()
        {
            // Finishing hole 9 raises playsCourse4ClassicPref from 4 to 5 and plays complete.
            // After Restart, the second finish shows an empty PlaysNum and the count stays 5. The
            // unsuffixed key is never written.
            Play p = Play.Run("classic", "scene 4-9; " + Strokes(2) + "hit Target 5; wait 2.5; show; click Canvas/Scoreboard/RestartB Restart; hit Target 5; wait 2.5; show",
                "currentHolePref i 9", "par9Pref i 2", "playsCourse4ClassicPref i 4", "hasUpdatedPlayCountPref b 0");
            string[] screens = p.Output.Split("Loaded scene 4-9");
            Assert.Contains("Canvas/Scoreboard/PlaysNum: 5 #", screens[1]);
            Assert.Contains("Canvas/Scoreboard/CoursesB: courses #FFFFFFFF\n", screens[1]);
            Assert.Contains("Canvas/Scoreboard/RestartB: replay #FFFFFFFF\n", screens[1]);
            Assert.Contains("Sound white", screens[1]);
            Assert.Contains("Sound complete", screens[1]);
            Assert.Contains("Canvas/Scoreboard/PlaysNum:  #", screens[2]);
            Assert.Equal("5", p.Pref("playsCourse4ClassicPref"));
            Assert.Null(p.Pref("playsCourse4Pref"));
        }

        [Fact]
        public void TimedFirstTimeShowsTheRawTime()
        {
            Play p = Play.Run("timed", "scene 6-3; wait 1; hit Target 5; wait 0.3; show; wait 1.2", "currentHolePref i 3");
            // With no best saved, the raw time is shown in white and saved as time3Pref,
            // bestTime6-3Pref and bestTime3Pref.
            string time = Timer(p).ToString(CultureInfo.InvariantCulture);
            Assert.Contains("Canvas/ResultUI: " + time + " #FFFFFFFF", p.Output);
            Assert.Contains("Sound white", p.Output);
            Assert.StartsWith(time, p.Pref("time3Pref"));
            Assert.Equal(p.Pref("time3Pref"), p.Pref("bestTime6-3Pref"));
            Assert.Equal(p.Pref("time3Pref"), p.Pref("bestTime3Pref"));
        }

        [Theory]
        [InlineData("9.99", "-", "78FF78FF", "green")]
        [InlineData("0.5", "+", "FF7878FF", "red")]
        public void TimedResultAgainstTheBest(string best, string sign, string colour, string sound)
        {
            Play p = Play.Run("timed", "scene 6-3; wait 1; hit Target 5; wait 0.3; show; wait 1.2",
                "currentHolePref i 3", "bestTime3Pref f " + best, "bestTime6-3Pref f " + best);
            // The label is the absolute difference to two decimals. For example, a time of 1.02
            // against best 9.99 gives -8.97 in green and the new time is saved. Against best 0.5
            // it gives +0.52 in red and the old best is kept.
            decimal difference = System.Math.Abs(decimal.Parse(best, CultureInfo.InvariantCulture) - Timer(p));
            Assert.Contains("Canvas/ResultUI: " + sign + difference.ToString("0.00", CultureInfo.InvariantCulture) + " #" + colour, p.Output);
            Assert.Contains("Sound " + sound, p.Output);
            string saved = sign == "-" ? p.Pref("time3Pref") : best;
            Assert.Equal(saved, p.Pref("bestTime6-3Pref"));
            Assert.Equal(saved, p.Pref("bestTime3Pref"));
        }

        [Fact]
        public void TimedTieShowsPlusZero()
        {
            // The first run's saved time is seeded as the best, and the second run is expected to
            // match it, giving a tie shown as +0.00 in white.
            string time = Play.Run("timed", "scene 6-3; wait 1; hit Target 5", "currentHolePref i 3").Pref("time3Pref");
            Play p = Play.Run("timed", "scene 6-3; wait 1; hit Target 5; wait 0.3; show; wait 1.2",
                "currentHolePref i 3", "bestTime3Pref f " + time, "bestTime6-3Pref f " + time);
            Assert.Contains("Canvas/ResultUI: +0.00 #FFFFFFFF", p.Output);
            Assert.Contains("Sound white", p.Output);
        }

        [Fact]
        public void TimedLastHoleSavesTheCourse()
        {
            // Eight seeded holes at 1.25 seconds make 1000 hundredths, and hole 9 adds Timer*100,
            // so a timer of 1.02 gives 1102. The play count goes from 2 to 3.
            string[] times = Enumerable.Range(1, 8).Select(h => "time" + h + "Pref f 1.25").ToArray();
            Play p = Play.Run("timed", "scene 6-9; wait 1; hit Target 5; wait 2.5; show", times.Concat(new[] { "currentHolePref i 9", "playsCourse6Pref i 2" }).ToArray());
            Assert.Equal((1000 + Timer(p) * 100).ToString("0"), p.Pref("bestCourse6TimePref"));
            Assert.Equal("3", p.Pref("playsCourse6Pref"));
            Assert.Contains("Canvas/Scoreboard/PlaysNum: 3 #", p.Output);
            Assert.Contains("Sound complete", p.Output);
        }

        [Theory]
        [InlineData("1", "1")]
        [InlineData("999999", null)]
        public void TimedCourseBestIsKeptUnlessBeaten(string saved, string expected)
        {
            // A saved best of 1 is kept. A best of 999999 is replaced by the run's Timer*100
            // alone, since no other hole times are seeded.
            Play p = Play.Run("timed", "scene 6-9; wait 1; hit Target 5; wait 0.5; show", "currentHolePref i 9", "bestCourse6TimePref i " + saved);
            Assert.Equal(expected ?? (Timer(p) * 100).ToString("0"), p.Pref("bestCourse6TimePref"));
        }
    }
}
