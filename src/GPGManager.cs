/*
 * Connects the game to Google Play Games. It signs the player in, reports achievements for
 * unlocked and mastered courses, and posts the total score and each course's best time to
 * leaderboards. Every value it sends is read from ObscuredPrefs, so the leaderboards only show
 * what other code has already saved there. The Show methods authenticate first and, on success,
 * push the latest progress before opening the platform UI. One instance survives scene loads, and
 * a second copy destroys itself without signing in.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;

public class GPGManager : MonoBehaviour {

	MySceneManager msm;
	UnlockManager ul;

    /// <summary>
    /// Shared singleton reference, set by the first instance that runs Start.
    /// </summary>
    public static GPGManager instance = null;

    /// <summary>
    /// Duplicates are destroyed, and the instance check below stops them from starting a second
    /// sign-in. The msm and ul references are looked up here and are used later inside the
    /// authentication callbacks.
    /// </summary>
    void Start () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}

		DontDestroyOnLoad (gameObject);

		msm = FindObjectOfType<MySceneManager> ();
		ul = FindObjectOfType<UnlockManager> ();
		if (instance == this) {
			SignInUser ();
		}
	}

	/// <summary>
	/// Sends one leaderboard value and ignores whether the report succeeded.
	/// </summary>
	public void PostScore(int score, string leaderboard) {
		Social.ReportScore(score, leaderboard, success => {
		});
	}

	/// <summary>
	/// Activation and authentication come before any report because both need a signed-in user. If
	/// authentication fails, no UI is shown.
	/// </summary>
	public void ShowAchievements() {
		PlayGamesPlatform.DebugLogEnabled = false;
		PlayGamesPlatform.Activate ();
		Social.localUser.Authenticate ((bool success) => {
			if (success) {
				ul.UnlockCourses();
				CheckForMasterAchs();
				Social.ShowAchievementsUI();
			} else {
			}
		});
	}

	/// <summary>
	/// Scores and times are posted before the UI opens, so the boards include the current local
	/// bests.
	/// </summary>
	public void ShowLeaderboards() {
		PlayGamesPlatform.DebugLogEnabled = false;
		PlayGamesPlatform.Activate ();
		Social.localUser.Authenticate ((bool success) => {
			if (success) {
				PostAllScoresAndTimes();
				Social.ShowLeaderboardUI();
			} else {
			}
		});
	}

	/// <summary>
	/// A course's master achievement is reported when its saved best score is at or below that
	/// course's threshold. For example, bestScore9 at -14 qualifies but -13 does not. Courses with
	/// no saved score are skipped.
	/// </summary>
	void CheckForMasterAchs() {
		// score
		if (ObscuredPrefs.HasKey("bestScore1") && ObscuredPrefs.GetInt("bestScore1") <= -10) {
			AchMaster (1);
		}
		if (ObscuredPrefs.HasKey("bestScore2") && ObscuredPrefs.GetInt("bestScore2") <= -11) {
			AchMaster (2);
		}
		if (ObscuredPrefs.HasKey("bestScore3") && ObscuredPrefs.GetInt("bestScore3") <= -12) {
			AchMaster (3);
		}
		if (ObscuredPrefs.HasKey("bestScore4") && ObscuredPrefs.GetInt("bestScore4") <= -11) {
			AchMaster (4);
		}
		if (ObscuredPrefs.HasKey("bestScore5") && ObscuredPrefs.GetInt("bestScore5") <= -13) {
			AchMaster (5);
		}
		if (ObscuredPrefs.HasKey("bestScore6") && ObscuredPrefs.GetInt("bestScore6") <= -11) {
			AchMaster (6);
		}
		if (ObscuredPrefs.HasKey("bestScore7") && ObscuredPrefs.GetInt("bestScore7") <= -11) {
			AchMaster (7);
		}
		if (ObscuredPrefs.HasKey("bestScore8") && ObscuredPrefs.GetInt("bestScore8") <= -11) {
			AchMaster (8);
		}
		if (ObscuredPrefs.HasKey("bestScore9") && ObscuredPrefs.GetInt("bestScore9") <= -14) {
			AchMaster (9);
		}
	}

    /// <summary>
    /// Maps a course number from 2 to 9 to its unlock achievement ID and reports it at 100 percent,
    /// which completes it in one step.
    /// </summary>
    public void AchUnlockCourse(int i)
    {
		string achieve = string.Empty;

        if (i == 2)
        {
			achieve = "ACHIEVEMENT_UNLOCK_COURSE_2_ID";
        }
        if (i == 3)
        {
			achieve = "ACHIEVEMENT_UNLOCK_COURSE_3_ID";
        }
        if (i == 4)
        {
			achieve = "ACHIEVEMENT_UNLOCK_COURSE_4_ID";
        }
        if (i == 5)
        {
			achieve = "ACHIEVEMENT_UNLOCK_COURSE_5_ID";
        }
        if (i == 6)
        {
			achieve = "ACHIEVEMENT_UNLOCK_COURSE_6_ID";
        }
        if (i == 7)
        {
			achieve = "ACHIEVEMENT_UNLOCK_COURSE_7_ID";
        }
        if (i == 8)
        {
			achieve = "ACHIEVEMENT_UNLOCK_COURSE_8_ID";
        }
        if (i == 9)
        {
			achieve = "ACHIEVEMENT_UNLOCK_COURSE_9_ID";
        }

		Social.ReportProgress(achieve, 100.0f, (bool success) => {
		});
    }

	/// <summary>
	/// Uses the same mapping and full-progress report for master achievements, covering courses 1
	/// to 9.
	/// </summary>
	public void AchMaster(int i)
	{
		string achieve = string.Empty;

		if (i == 1) {
			achieve = "ACHIEVEMENT_MASTER_COURSE_1_ID";
		}
		if (i == 2) {
			achieve = "ACHIEVEMENT_MASTER_COURSE_2_ID";
		}
		if (i == 3) {
			achieve = "ACHIEVEMENT_MASTER_COURSE_3_ID";
		}
		if (i == 4) {
			achieve = "ACHIEVEMENT_MASTER_COURSE_4_ID";
		}
		if (i == 5) {
			achieve = "ACHIEVEMENT_MASTER_COURSE_5_ID";
		}
		if (i == 6) {
			achieve = "ACHIEVEMENT_MASTER_COURSE_6_ID";
		}
		if (i == 7) {
			achieve = "ACHIEVEMENT_MASTER_COURSE_7_ID";
		}
		if (i == 8) {
			achieve = "ACHIEVEMENT_MASTER_COURSE_8_ID";
		}
		if (i == 9) {
			achieve = "ACHIEVEMENT_MASTER_COURSE_9_ID";
		}

		Social.ReportProgress(achieve, 100.0f, (bool success) => {
		});
	}

	/// <summary>
	/// Course unlocks and master checks are synced only when sign-in succeeds while msm reports the
	/// splash scene. In any other scene this only authenticates.
	/// </summary>
	public void SignInUser () {
		PlayGamesPlatform.DebugLogEnabled = false;
		PlayGamesPlatform.Activate ();

        Social.localUser.Authenticate((bool success) => {
            if (success)
            {
				if (msm.sceneName == "splash") {
					ul.UnlockCourses();
					CheckForMasterAchs();
				}
            }
            else
            {

            }
        });
	}

	void SignOutUser() {
		PlayGamesPlatform.Instance.SignOut ();
	}

	/// <summary>
	/// Posts the total score first, then each course's best time in course order 1 to 9.
	/// </summary>
	void PostAllScoresAndTimes() {
		PostTotalScore ();
		PostOakParkTime ();
		PostFairmountTime ();
		PostCastlecreekTime ();
		PostAbbeyFieldsTime ();
		PostGlenhavenTime ();
		PostLibertyPeaksTime ();
		PostPineGroveTime ();
		PostSandyGulfTime ();
		PostFoxrockTime ();
	}

	/// <summary>
	/// Adds up the saved best scores of courses 1 to 9, counting a missing key as 0. For example,
	/// saved scores of -10 and -5 with no others post -15.
	/// </summary>
	public void PostTotalScore() {
		int totalScore = 0;
		if (ObscuredPrefs.HasKey ("bestScore1")) {
			totalScore += ObscuredPrefs.GetInt ("bestScore1");
		}
		if (ObscuredPrefs.HasKey ("bestScore2")) {
			totalScore += ObscuredPrefs.GetInt ("bestScore2");
		}
		if (ObscuredPrefs.HasKey ("bestScore3")) {
			totalScore += ObscuredPrefs.GetInt ("bestScore3");
		}
		if (ObscuredPrefs.HasKey ("bestScore4")) {
			totalScore += ObscuredPrefs.GetInt ("bestScore4");
		}
		if (ObscuredPrefs.HasKey ("bestScore5")) {
			totalScore += ObscuredPrefs.GetInt ("bestScore5");
		}
		if (ObscuredPrefs.HasKey ("bestScore6")) {
			totalScore += ObscuredPrefs.GetInt ("bestScore6");
		}
		if (ObscuredPrefs.HasKey ("bestScore7")) {
			totalScore += ObscuredPrefs.GetInt ("bestScore7");
		}
		if (ObscuredPrefs.HasKey ("bestScore8")) {
			totalScore += ObscuredPrefs.GetInt ("bestScore8");
		}
		if (ObscuredPrefs.HasKey ("bestScore9")) {
			totalScore += ObscuredPrefs.GetInt ("bestScore9");
		}

		PostScore (totalScore, "LEADERBOARD_TOTAL_SCORE_ID");
	}

	/// <summary>
	/// Each Post...Time method posts only when a best time is saved, and multiplies the stored
	/// integer by 10 first, so a stored 95 is posted as 950.
	/// </summary>
	public void PostOakParkTime() {
		if (ObscuredPrefs.HasKey ("bestCourse1TimePref")) {
			int time = ObscuredPrefs.GetInt ("bestCourse1TimePref") * 10;
			PostScore (time, "LEADERBOARD_COURSE_1_TIME_ID");
		}
	}

	public void PostFairmountTime() {
		if (ObscuredPrefs.HasKey ("bestCourse2TimePref")) {
			int time = ObscuredPrefs.GetInt ("bestCourse2TimePref") * 10;
			PostScore (time, "LEADERBOARD_COURSE_2_TIME_ID");
		}
	}

	public void PostCastlecreekTime() {
		if (ObscuredPrefs.HasKey ("bestCourse3TimePref")) {
			int time = ObscuredPrefs.GetInt ("bestCourse3TimePref") * 10;
			PostScore (time, "LEADERBOARD_COURSE_3_TIME_ID");
		}
	}

	public void PostAbbeyFieldsTime() {
		if (ObscuredPrefs.HasKey ("bestCourse4TimePref")) {
			int time = ObscuredPrefs.GetInt ("bestCourse4TimePref") * 10;
			PostScore (time, "LEADERBOARD_COURSE_4_TIME_ID");
		}
	}

	public void PostGlenhavenTime() {
		if (ObscuredPrefs.HasKey ("bestCourse5TimePref")) {
			int time = ObscuredPrefs.GetInt ("bestCourse5TimePref") * 10;
			PostScore (time, "LEADERBOARD_COURSE_5_TIME_ID");
		}
	}

	public void PostLibertyPeaksTime() {
		if (ObscuredPrefs.HasKey ("bestCourse6TimePref")) {
			int time = ObscuredPrefs.GetInt ("bestCourse6TimePref") * 10;
			PostScore (time, "LEADERBOARD_COURSE_6_TIME_ID");
		}
	}

	public void PostPineGroveTime() {
		if (ObscuredPrefs.HasKey ("bestCourse7TimePref")) {
			int time = ObscuredPrefs.GetInt ("bestCourse7TimePref") * 10;
			PostScore (time, "LEADERBOARD_COURSE_7_TIME_ID");
		}
	}

	public void PostSandyGulfTime() {
		if (ObscuredPrefs.HasKey ("bestCourse8TimePref")) {
			int time = ObscuredPrefs.GetInt ("bestCourse8TimePref") * 10;
			PostScore (time, "LEADERBOARD_COURSE_8_TIME_ID");
		}
	}

	public void PostFoxrockTime() {
		if (ObscuredPrefs.HasKey ("bestCourse9TimePref")) {
			int time = ObscuredPrefs.GetInt ("bestCourse9TimePref") * 10;
			PostScore (time, "LEADERBOARD_COURSE_9_TIME_ID");
		}
	}
}
