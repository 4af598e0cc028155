/*
 * Buying the full game and social reporting are tested through the host. Out of process, the store
 * refuses both purchase and restore, and a seeded hasBoughtGame ends at 0. One test runs the host
 * in-process with Console.Out redirected and approves a purchase between commands. The social
 * tests check which unlock, master and leaderboard reports follow from seeded play counts, best
 * scores and course times.
 */
using System;
using System.IO;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    /// <summary>Buying the full game (Purchaser, RestartManager.BuyGame) and Google Play Games (GPGManager, UnlockManager).</summary>
    public class StoreTests
    {
        [Fact]
        public void TheStoreAnswersUnpaid()
        {
            // Failed purchase and restore leave restartPref at 4, but hasBoughtGame is expected to
            // end at 0.
            Play p = Play.Run("classic", "scene 0-adverts; click Purchaser BuyNonConsumable; click Purchaser RestorePurchases; show",
                "hasBoughtGame i 1", "restartPref i 4");
            Assert.Contains("Receipt not found.", p.Output);
            Assert.Contains("OnPurchaseFailed: FAIL. Product: 'com.example.notgolf.services.purchasing.buy_game'", p.Output);
            Assert.Contains("RestorePurchases FAIL. Not supported on this platform.", p.Output);
            Assert.DoesNotContain("You got the full game!", p.Output);
            Assert.Equal("0", p.Pref("hasBoughtGame"));
            Assert.Equal("4", p.Pref("restartPref"));
        }

        /// <summary>Only here does the store approve a purchase: the test calls the billing stand-in itself, in-process.</summary>
        [Fact]
        public void AnApprovedPurchaseBuysTheGame()
        {
            string prefs = Path.GetTempFileName();
            File.WriteAllText(prefs, "restartPref\ti\t4\n");
            // PREFS_FILE is set before Host.Start, and since Play.Run is not used the file is
            // deleted by hand at the end.
            Environment.SetEnvironmentVariable("PREFS_FILE", prefs);
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // The finally block restores the console even if a command throws.
            Console.SetOut(output);
            try
            {
                Host.Start(1);
                Host.Execute("scene 0-adverts");
                Host.Execute("click Purchaser BuyNonConsumable");
                // The buy click first fails and then the approval is processed. restartPref
                // becomes 30 and the reward message and green sound appear, and afterwards the
                // menu hides RestartText as for a paid game.
                UnityPurchasing.ApprovePurchase("nonconsumable");
                Host.Execute("show");
                Host.Execute("scene 0-menu");
                Host.Execute("show");
            }
            finally
            {
                Console.SetOut(console);
            }
            string[] screens = output.ToString().Split("Loaded scene 0-menu");
            Assert.Contains("OnPurchaseFailed", screens[0]);
            Assert.Contains("ProcessPurchase: PASS. Product: 'nonconsumable'", screens[0]);
            Assert.Contains("Canvas/RestartButton/RestartText: 30 #", screens[0]);
            Assert.Contains("Canvas/AdMsg: You got the full game! #", screens[0]);
            Assert.Contains("Sound green", screens[0]);
            Assert.DoesNotContain("RestartText", screens[1]);
            Assert.Contains("hasBoughtGame\ti\t1", File.ReadAllText(prefs));
            Assert.Contains("restartPref\ti\t30", File.ReadAllText(prefs));
            File.Delete(prefs);
        }

        [Fact]
        public void SignInAtStartReportsUnlocksAndMasters()
        {
            // An empty script only starts the host, which signs in and reports. A play count above
            // 0 under either key unlocks the next course, while a timed count of 0 unlocks
            // nothing. For mastery, best score -10 counts on course 1 but not on course 2.
            Play p = Play.Run("classic", "",
                "playsCourse1ClassicPref i 1", "playsCourse2Pref i 1", "playsCourse4Pref i 0", "bestScore1 i -10", "bestScore2 i -10", "bestScore9 i -15");
            Assert.Contains("Social: signed in\nSocial: progress 100 on ACHIEVEMENT_UNLOCK_COURSE_2_ID\nSocial: progress 100 on ACHIEVEMENT_UNLOCK_COURSE_3_ID\n"
                + "Social: progress 100 on ACHIEVEMENT_MASTER_COURSE_1_ID\nSocial: progress 100 on ACHIEVEMENT_MASTER_COURSE_9_ID\n", p.Output);
            Assert.DoesNotContain("COURSE_5", p.Output);
            Assert.DoesNotContain("MASTER_COURSE_2", p.Output);
        }

        [Fact]
        public void ShowAchievementsReportsThenOpensTheList()
        {
            // ShowAchievements reports before opening the list: a classic play of course 3 unlocks
            // course 4, and bestScore5 -13 masters course 5.
            Play p = Play.Run("classic", "scene 0-menu; click GPGManager ShowAchievements", "playsCourse3ClassicPref i 2", "bestScore5 i -13");
            Assert.Contains("Loaded scene 0-menu\n", p.Output);
            Assert.Contains("Social: progress 100 on ACHIEVEMENT_UNLOCK_COURSE_4_ID\nSocial: progress 100 on ACHIEVEMENT_MASTER_COURSE_5_ID\nSocial: achievements shown",
                p.Output.Split("Loaded scene 0-menu")[1]);
        }

        [Fact]
        public void ShowLeaderboardsPostsTotalsAndTimes()
        {
            // The total is the sum of the best scores, -10 + -3 = -13, and each course time is
            // multiplied by 10, so 4500 becomes 45000 and 7 becomes 70.
            Play p = Play.Run("classic", "click GPGManager ShowLeaderboards", "bestScore1 i -10", "bestScore7 i -3", "bestCourse1TimePref i 4500", "bestCourse9TimePref i 7");
            Assert.Contains("Social: score -13 to LEADERBOARD_TOTAL_SCORE_ID\nSocial: score 45000 to LEADERBOARD_COURSE_1_TIME_ID\n"
                + "Social: score 70 to LEADERBOARD_COURSE_9_TIME_ID\nSocial: leaderboards shown", p.Output);
        }
    }
}
