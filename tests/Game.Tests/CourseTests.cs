/*
 * Picking a course and reading course figures are driven through Play.Run, which runs the host in
 * its own process with seeded prefs. Each test then checks the loaded scene in Output and the
 * values left in the prefs file. The figure tests read numbers that CourseController prints, in
 * script order.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>Picking a course (CourseController) and the course figures.</summary>
    public class CourseTests
    {
        [Fact]
        public void ClassicPickPublishesTheCourse()
        {
            // In classic mode, picking Course3 is expected to load hole 1 of scene 3, copy the
            // nine pars and their total, and copy bestScore3 into bestScorePref. It also resets
            // the seeded per-hole score, current hole and play-count flag.
            Play p = Play.Run("classic", "scene 0-courses; click CourseController Course3",
                "bestScore3 i -5", "score4Pref i 6", "hasUpdatedPlayCountPref b 1", "currentHolePref i 7");
            Assert.Contains("Loaded scene 3-1", p.Output);
            Assert.Equal(new[] { "3", "2", "2", "2", "2", "3", "2", "2", "3" }, new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }.Select(h => p.Pref("par" + h + "Pref")));
            Assert.Equal("21", p.Pref("parTotalPref"));
            Assert.Equal("-12", p.Pref("goldPref"));
            Assert.Equal("-5", p.Pref("bestScorePref"));
            Assert.Equal("castlecreek", p.Pref("courseTitlePref"));
            Assert.Equal("0", p.Pref("score4Pref"));
            Assert.Equal("1", p.Pref("currentHolePref"));
            Assert.Equal("0", p.Pref("hasUpdatedPlayCountPref"));
        }

        [Fact]
        public void ACourseWithNoSavedBestClearsTheLastOne()
        {
            // With no bestScore4 saved, the leftover bestScorePref is expected to be removed, so
            // Pref returns null rather than the old -7.
            Play p = Play.Run("classic", "scene 0-courses; click CourseController Course4", "bestScorePref i -7", "bestScore3 i -7");
            Assert.Null(p.Pref("bestScorePref"));
            Assert.Equal("-11", p.Pref("goldPref"));
        }

        [Fact]
        public void TimedPickCopiesTheBestTimes()
        {
            // Only bestTime5-N keys are copied, so hole 2 gets 0, bestTime4-2 is ignored and
            // time3Pref is cleared.
            Play p = Play.Run("timed", "scene 0-courses; click CourseController Course5",
                "bestTime5-1Pref f 4.5", "bestTime5-9Pref f 9.25", "bestTime4-2Pref f 1", "bestCourse5TimePref i 4321", "time3Pref f 7", "bestCourseTimePref i 9");
            Assert.Contains("Loaded scene 5-1", p.Output);
            Assert.Equal("4.5", p.Pref("bestTime1Pref"));
            Assert.Equal("0", p.Pref("bestTime2Pref"));
            Assert.Equal("9.25", p.Pref("bestTime9Pref"));
            Assert.Equal("4321", p.Pref("bestCourseTimePref"));
            Assert.Equal("0", p.Pref("time3Pref"));
            Assert.Equal("glenhaven", p.Pref("courseTitlePref"));
            Assert.Equal("1", p.Pref("currentHolePref"));
            Assert.Null(p.Pref("par1Pref"));
        }

        [Fact]
        public void CourseFigures()
        {
            string script = "scene 0-courses; " + string.Join("; ", new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }.Select(c => "click CourseController GetPar" + c))
                + "; click CourseController GetHolePar 8-3; click CourseController GetHolePar 10-1; click CourseController GetGameScore";
            Play p = Play.Run("classic", script, "bestScore1 i -3", "bestScore9 i -4", "playsCourse2Pref i 5");
            // GetHolePar 8-3 prints 3, and 10-1, past the ninth course, prints 0. The game score
            // -7 is bestScore1 plus bestScore9 (-3 + -4), and the play count is ignored.
            Assert.Contains("19\n20\n21\n20\n22\n20\n20\n21\n23\n3\n0\n-7\n", p.Output);
        }

        [Fact]
        public void TimedGameScoreCountsPlaysAndHasNoPars()
        {
            Play p = Play.Run("timed", "scene 0-courses; click CourseController GetPar1; click CourseController GetHolePar 1-7; click CourseController GetGameScore",
                "bestScore1 i -3", "playsCourse2Pref i 5", "playsCourse9Pref i 2", "playsCourse3ClassicPref i 4");
            // In timed mode the pars print 0 and the game score is 5 + 2 = 7 from the playsCourseN
            // keys, ignoring bestScore1 and the Classic-suffixed count.
            Assert.Contains("0\n0\n7\n", p.Output);
        }
    }
}
