/*
 * Holds the hole pars, gold values and titles of nine courses and, when a course is chosen, writes
 * that course's setup into ObscuredPrefs and loads its first hole scene. Behaviour splits on
 * MySceneManager.gameMode: mode 1 works with pars, best scores and gold, mode 2 with best times
 * and play values, and any other mode does only the shared resets. Each CourseN call fills scratch
 * fields (GetParN in mode 1, stored best times in mode 2), then runs ResetScores and SetPars,
 * stores the title and loads scene "N-1". The private par1..par9, parTotal and
 * bestTime1..bestTime9 fields are scratch state passed from GetParN or CourseN to SetPars, so
 * their values belong to whichever course was selected last. GetHolePar and GetGameScore are
 * public lookups that write nothing.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using UnityEngine.SceneManagement;

/// <summary>
/// Needs a MySceneManager present when Awake runs, because msm is looked up once there and every
/// method after reads msm.gameMode without a null check.
/// </summary>
public class CourseController : MonoBehaviour {
	
	/// <summary>
	/// Found once in Awake, but gameMode is read again on every call, so a mode switch after Awake
	/// affects CourseN, ResetScores and SetPars while the par table filled in Awake stays as it
	/// was.
	/// </summary>
	private MySceneManager msm;

	// all times
	private float bestTime1;private float bestTime2;private float bestTime3;private float bestTime4;
	/// <summary>
	/// bestTime1..bestTime9 hold the selected course's hole best times, loaded in CourseN under
	/// mode 2 from keys shaped bestTimeN-kPref and written back by SetPars under the
	/// course-independent keys bestTimekPref.
	/// </summary>
	private float bestTime5;private float bestTime6;private float bestTime7;private float bestTime8;private float bestTime9;

	// standard game pars
	private int par1_1;private int par1_2;private int par1_3;private int par1_4;private int par1_5;
	/// <summary>
	/// parC_H is the par of hole H on course C. All 81 are set only in Awake under gameMode 1; in
	/// any other mode they keep the int default 0, so GetParN and GetHolePar return 0 there.
	/// </summary>
	private int par1_6;private int par1_7;private int par1_8;private int par1_9;
	private int par2_1;private int par2_2;private int par2_3;private int par2_4;private int par2_5;
	private int par2_6;private int par2_7;private int par2_8;private int par2_9;
	private int par3_1;private int par3_2;private int par3_3;private int par3_4;private int par3_5;
	private int par3_6;private int par3_7;private int par3_8;private int par3_9;
	private int par4_1;private int par4_2;private int par4_3;private int par4_4;private int par4_5;
	private int par4_6;private int par4_7;private int par4_8;private int par4_9;
	private int par5_1;private int par5_2;private int par5_3;private int par5_4;private int par5_5;
	private int par5_6;private int par5_7;private int par5_8;private int par5_9;
	private int par6_1;private int par6_2;private int par6_3;private int par6_4;private int par6_5;
	private int par6_6;private int par6_7;private int par6_8;private int par6_9;
	private int par7_1;private int par7_2;private int par7_3;private int par7_4;private int par7_5;
	private int par7_6;private int par7_7;private int par7_8;private int par7_9;
	private int par8_1;private int par8_2;private int par8_3;private int par8_4;private int par8_5;
	private int par8_6;private int par8_7;private int par8_8;private int par8_9;
	private int par9_1;private int par9_2;private int par9_3;private int par9_4;private int par9_5;
	private int par9_6;private int par9_7;private int par9_8;private int par9_9;

	/// <summary>
	/// Scratch copy of the selected course's nine pars, overwritten by each GetParN and read by
	/// SetPars, so GetParN must run before SetPars for the stored pars to match the chosen course.
	/// </summary>
	private int par1;private int par2;private int par3;private int par4;private int par5;
	private int par6;private int par7;private int par8;private int par9;
	/// <summary>
	/// Assigned only in mode 1 from GetParN's return value and saved as parTotalPref by SetPars.
	/// </summary>
	private int parTotal;
	/// <summary>
	/// Set to 1 by ResetScores and mirrored to currentHolePref; no other method here changes it.
	/// </summary>
	private int currentHole;

	/// <summary>
	/// Public per-course data. Awake overwrites titleN and goldN, so Inspector values for them are
	/// replaced at startup; parTotalN keeps its earlier value until GetParN runs for that course.
	/// </summary>
	public string title1; public int gold1; public int parTotal1;
	public string title2; public int gold2; public int parTotal2;
	public string title3; public int gold3; public int parTotal3;
	public string title4; public int gold4; public int parTotal4;
	public string title5; public int gold5; public int parTotal5;
	public string title6; public int gold6; public int parTotal6;
	public string title7; public int gold7; public int parTotal7;
	public string title8; public int gold8; public int parTotal8;
	public string title9; public int gold9; public int parTotal9;

	void Awake(){
		// FindObjectOfType gives null when no MySceneManager exists, and the gameMode check on the
		// next line would then throw a NullReferenceException.
		msm = FindObjectOfType<MySceneManager> ();

		// Pars are filled only in mode 1; every other mode leaves all parC_H at 0.
		if (msm.gameMode == 1) {
			// Course 1 sums to 2+2+2+2+2+2+3+2+2 = 19, the value GetPar1 returns in this mode.
			par1_1 = 2;
			par1_2 = 2;
			par1_3 = 2;
			par1_4 = 2;
			par1_5 = 2;
			par1_6 = 2;
			par1_7 = 3;
			par1_8 = 2;
			par1_9 = 2;
			par2_1 = 2;
			par2_2 = 2;
			par2_3 = 2;
			par2_4 = 2;
			par2_5 = 2;
			par2_6 = 3;
			par2_7 = 2;
			par2_8 = 3;
			par2_9 = 2;
			par3_1 = 3;
			par3_2 = 2;
			par3_3 = 2;
			par3_4 = 2;
			par3_5 = 2;
			par3_6 = 3;
			par3_7 = 2;
			par3_8 = 2;
			par3_9 = 3;
			par4_1 = 2;
			par4_2 = 2;
			par4_3 = 2;
			par4_4 = 2;
			par4_5 = 2;
			par4_6 = 3;
			par4_7 = 2;
			par4_8 = 2;
			par4_9 = 3;
			par5_1 = 2;
			par5_2 = 3;
			par5_3 = 2;
			par5_4 = 2;
			par5_5 = 3;
			par5_6 = 2;
			par5_7 = 2;
			par5_8 = 3;
			par5_9 = 3;
			par6_1 = 2;
			par6_2 = 2;
			par6_3 = 2;
			par6_4 = 2;
			par6_5 = 2;
			par6_6 = 2;
			par6_7 = 2;
			par6_8 = 3;
			par6_9 = 3;
			par7_1 = 2;
			par7_2 = 2;
			par7_3 = 2;
			par7_4 = 2;
			par7_5 = 2;
			par7_6 = 2;
			par7_7 = 2;
			par7_8 = 3;
			par7_9 = 3;
			par8_1 = 2;
			par8_2 = 3;
			par8_3 = 3;
			par8_4 = 2;
			par8_5 = 2;
			par8_6 = 2;
			par8_7 = 2;
			par8_8 = 2;
			par8_9 = 3;
			par9_1 = 3;
			par9_2 = 2;
			par9_3 = 2;
			par9_4 = 3;
			par9_5 = 3;
			par9_6 = 2;
			par9_7 = 2;
			par9_8 = 3;
			par9_9 = 3;
		}

		// Gold and titles are set in every mode, unlike the pars; CourseN stores goldN in goldPref
		// only in mode 1 but titleN in courseTitlePref in every mode.
		gold1 = -10;gold2 = -11;gold3 = -12;gold4 = -11;gold5 = -13;gold6 = -11;gold7 = -11;gold8 = -11;gold9 = -14;

		title1 = "oak park";title2 = "fairmount";title3 = "castlecreek";
		title4 = "abbey fields";title5 = "glenhaven";title6 = "liberty peaks";
		title7 = "pine grove";title8 = "sandy gulf";title9 = "foxrock";
	}

	/// <summary>
	/// Adds up one stored value per course over all nine courses: bestScoreN in mode 1,
	/// playsCourseNPref in mode 2. A course with no stored key adds nothing, so no stored keys give
	/// 0, and any other mode returns -1. Example: in mode 1 with only bestScore1 = 20 and
	/// bestScore3 = 22 stored, the result is 42.
	/// </summary>
	public int GetGameScore(){
		if (msm.gameMode == 1) {
			int thisGameScore = 0;
			if (ObscuredPrefs.HasKey ("bestScore1")) { thisGameScore += ObscuredPrefs.GetInt ("bestScore1");}
			if (ObscuredPrefs.HasKey ("bestScore2")) { thisGameScore += ObscuredPrefs.GetInt ("bestScore2");}
			if (ObscuredPrefs.HasKey ("bestScore3")) { thisGameScore += ObscuredPrefs.GetInt ("bestScore3");}
			if (ObscuredPrefs.HasKey ("bestScore4")) { thisGameScore += ObscuredPrefs.GetInt ("bestScore4");}
			if (ObscuredPrefs.HasKey ("bestScore5")) { thisGameScore += ObscuredPrefs.GetInt ("bestScore5");}
			if (ObscuredPrefs.HasKey ("bestScore6")) { thisGameScore += ObscuredPrefs.GetInt ("bestScore6");}
			if (ObscuredPrefs.HasKey ("bestScore7")) { thisGameScore += ObscuredPrefs.GetInt ("bestScore7");}
			if (ObscuredPrefs.HasKey ("bestScore8")) { thisGameScore += ObscuredPrefs.GetInt ("bestScore8");}
			if (ObscuredPrefs.HasKey ("bestScore9")) { thisGameScore += ObscuredPrefs.GetInt ("bestScore9"); }
			return thisGameScore;
		} else if (msm.gameMode == 2) {
			int thisGameScore = 0;
			// Mode 2 sums the playsCourseNPref values, not the bestCourseNTimePref entries that
			// CourseN reads.
			if (ObscuredPrefs.HasKey ("playsCourse1Pref")) { thisGameScore += ObscuredPrefs.GetInt ("playsCourse1Pref"); }
			if (ObscuredPrefs.HasKey ("playsCourse2Pref")) { thisGameScore += ObscuredPrefs.GetInt ("playsCourse2Pref"); }
			if (ObscuredPrefs.HasKey ("playsCourse3Pref")) { thisGameScore += ObscuredPrefs.GetInt ("playsCourse3Pref"); }
			if (ObscuredPrefs.HasKey ("playsCourse4Pref")) { thisGameScore += ObscuredPrefs.GetInt ("playsCourse4Pref"); }
			if (ObscuredPrefs.HasKey ("playsCourse5Pref")) { thisGameScore += ObscuredPrefs.GetInt ("playsCourse5Pref"); }
			if (ObscuredPrefs.HasKey ("playsCourse6Pref")) { thisGameScore += ObscuredPrefs.GetInt ("playsCourse6Pref"); }
			if (ObscuredPrefs.HasKey ("playsCourse7Pref")) { thisGameScore += ObscuredPrefs.GetInt ("playsCourse7Pref"); }
			if (ObscuredPrefs.HasKey ("playsCourse8Pref")) { thisGameScore += ObscuredPrefs.GetInt ("playsCourse8Pref"); }
			if (ObscuredPrefs.HasKey ("playsCourse9Pref")) { thisGameScore += ObscuredPrefs.GetInt ("playsCourse9Pref"); }
			return thisGameScore;
		} else { return -1; }
	}

	/// <summary>
	/// Clears per-hole results before a course starts: mode 1 writes int 0 to
	/// score1Pref..score9Pref, mode 2 writes float 0 to time1Pref..time9Pref, and other modes clear
	/// neither. In every mode it then sets the hole counter back to 1 and clears
	/// hasUpdatedPlayCountPref. It leaves the par and bestTime fields alone, so CourseN may fill
	/// them before calling it.
	/// </summary>
	void ResetScores(){
		// reset scores
		if (msm.gameMode == 1) {
			ObscuredPrefs.SetInt ("score1Pref", 0);
			ObscuredPrefs.SetInt ("score2Pref", 0);
			ObscuredPrefs.SetInt ("score3Pref", 0);
			ObscuredPrefs.SetInt ("score4Pref", 0);
			ObscuredPrefs.SetInt ("score5Pref", 0);
			ObscuredPrefs.SetInt ("score6Pref", 0);
			ObscuredPrefs.SetInt ("score7Pref", 0);
			ObscuredPrefs.SetInt ("score8Pref", 0);
			ObscuredPrefs.SetInt ("score9Pref", 0);
		} else if (msm.gameMode == 2) {
			ObscuredPrefs.SetFloat ("time1Pref", 0);
			ObscuredPrefs.SetFloat ("time2Pref", 0);
			ObscuredPrefs.SetFloat ("time3Pref", 0);
			ObscuredPrefs.SetFloat ("time4Pref", 0);
			ObscuredPrefs.SetFloat ("time5Pref", 0);
			ObscuredPrefs.SetFloat ("time6Pref", 0);
			ObscuredPrefs.SetFloat ("time7Pref", 0);
			ObscuredPrefs.SetFloat ("time8Pref", 0);
			ObscuredPrefs.SetFloat ("time9Pref", 0);
		}
		// Field and pref are set together so the field agrees with the stored value.
		currentHole = 1;
		ObscuredPrefs.SetInt ("currentHolePref", currentHole);

		// reset boolean
		ObscuredPrefs.SetBool ("hasUpdatedPlayCountPref", false);
	}

	/// <summary>
	/// Copies the scratch fields into course-independent prefs keys. Mode 1 writes par1..par9 and
	/// parTotal, which must already hold the chosen course's pars from GetParN; mode 2 writes
	/// bestTime1..bestTime9, which CourseN must already have loaded. Called on its own, it writes
	/// whatever the scratch fields last held, 0 before any course was chosen.
	/// </summary>
	void SetPars(){
		if (msm.gameMode == 1) {
			ObscuredPrefs.SetInt ("par1Pref", par1);
			ObscuredPrefs.SetInt ("par2Pref", par2);
			ObscuredPrefs.SetInt ("par3Pref", par3);
			ObscuredPrefs.SetInt ("par4Pref", par4);
			ObscuredPrefs.SetInt ("par5Pref", par5);
			ObscuredPrefs.SetInt ("par6Pref", par6);
			ObscuredPrefs.SetInt ("par7Pref", par7);
			ObscuredPrefs.SetInt ("par8Pref", par8);
			ObscuredPrefs.SetInt ("par9Pref", par9);
			// parTotalPref equals the sum of the nine values written above, because both come from
			// the same GetParN call.
			ObscuredPrefs.SetInt ("parTotalPref", parTotal);
		}else if (msm.gameMode == 2) {
			// Mode 2 writes only times here; par and parTotal prefs keep whatever values they held
			// before.
			ObscuredPrefs.SetFloat ("bestTime1Pref", bestTime1);
			ObscuredPrefs.SetFloat ("bestTime2Pref", bestTime2);
			ObscuredPrefs.SetFloat ("bestTime3Pref", bestTime3);
			ObscuredPrefs.SetFloat ("bestTime4Pref", bestTime4);
			ObscuredPrefs.SetFloat ("bestTime5Pref", bestTime5);
			ObscuredPrefs.SetFloat ("bestTime6Pref", bestTime6);
			ObscuredPrefs.SetFloat ("bestTime7Pref", bestTime7);
			ObscuredPrefs.SetFloat ("bestTime8Pref", bestTime8);
			ObscuredPrefs.SetFloat ("bestTime9Pref", bestTime9);
		}
	}

	/// <summary>
	/// Copies course 1's nine pars into the shared par1..par9 fields, stores their sum in parTotal1
	/// and returns it: 19 in mode 1, 0 otherwise. The overwrite of par1..par9 is why a later
	/// SetPars writes course 1's pars.
	/// </summary>
	public int GetPar1(){
		// set hole par
		par1 = par1_1;par2 = par1_2;par3 = par1_3;par4 = par1_4;par5 = par1_5;
		par6 = par1_6;par7 = par1_7;par8 = par1_8;par9 = par1_9;
		parTotal1 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;

		return parTotal1;
	}
	/// <summary>
	/// Starts course 1. Order matters: the mode branch fills parTotal and par1..par9, or
	/// bestTime1..bestTime9, first; ResetScores clears the previous round; SetPars copies the
	/// scratch fields into prefs; the title is stored; and LoadScene comes last so all prefs are
	/// written before scene 1-1 is requested.
	/// </summary>
	public void Course1(){
		if (msm.gameMode == 1) {
			// Used for both its return value and its side effect of filling par1..par9 for
			// SetPars.
			parTotal = GetPar1 ();

			// Deleting first means bestScorePref exists only when course 1 has a stored best
			// score, so a value from a course chosen earlier cannot carry over.
			ObscuredPrefs.DeleteKey ("bestScorePref");
			if (ObscuredPrefs.HasKey ("bestScore1")) { // have this score for this course already?
				int bestScore = ObscuredPrefs.GetInt ("bestScore1");
				ObscuredPrefs.SetInt ("bestScorePref", bestScore);
			}

			// goldPref is written only in mode 1; starting a course in mode 2 leaves its previous
			// value in place.
			ObscuredPrefs.SetInt ("goldPref", gold1);
		}else if (msm.gameMode == 2) {
			// Same delete-then-copy pattern as mode 1, so bestCourseTimePref exists only when
			// bestCourse1TimePref is stored; the value is read and written with the int accessors.
			ObscuredPrefs.DeleteKey ("bestCourseTimePref");
			if (ObscuredPrefs.HasKey ("bestCourse1TimePref")) { // have this score for this course already?
				int bestCourseTime = ObscuredPrefs.GetInt ("bestCourse1TimePref");
				ObscuredPrefs.SetInt ("bestCourseTimePref", bestCourseTime);
			}
			// Hole best times for course 1 come from bestTime1-1Pref to bestTime1-9Pref; a missing
			// key yields GetFloat's default value, which SetPars then writes as the hole's best
			// time.
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime1-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime1-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime1-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime1-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime1-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime1-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime1-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime1-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime1-9Pref");

		}

		// Runs after the mode branch and before SetPars; since it writes no scratch fields, the
		// values just loaded reach SetPars unchanged.
		ResetScores ();
		SetPars();

		// Written in every mode, so courseTitlePref always names the course whose scene is loaded
		// next.
		ObscuredPrefs.SetString ("courseTitlePref", title1);

		// Scene names follow the course-hole pattern, the same names GetHolePar accepts, so every
		// course starts at hole 1.
		SceneManager.LoadScene ("1-1");
	}

	/// <summary>
	/// Same as GetPar1 for course 2: 2+2+2+2+2+3+2+3+2 = 20 in mode 1.
	/// </summary>
	public int GetPar2(){
		par1 = par2_1;par2 = par2_2;par3 = par2_3;par4 = par2_4;par5 = par2_5;
		par6 = par2_6;par7 = par2_7;par8 = par2_8;par9 = par2_9;
		parTotal2 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;

		return parTotal2;
	}
	/// <summary>
	/// Same steps as Course1 with course 2 keys (bestScore2, bestCourse2TimePref, bestTime2-kPref),
	/// gold2, title2 and scene 2-1.
	/// </summary>
	public void Course2(){
		if (msm.gameMode == 1) {
			parTotal = GetPar2 ();

			ObscuredPrefs.DeleteKey ("bestScorePref");
			if (ObscuredPrefs.HasKey ("bestScore2")) { // have this score for this course already?
				int bestScore = ObscuredPrefs.GetInt ("bestScore2");
				ObscuredPrefs.SetInt ("bestScorePref", bestScore);
			}

			ObscuredPrefs.SetInt ("goldPref", gold2);

		}else if (msm.gameMode == 2) {
			ObscuredPrefs.DeleteKey ("bestCourseTimePref");
			if (ObscuredPrefs.HasKey ("bestCourse2TimePref")) { // have this score for this course already?
				int bestCourseTime = ObscuredPrefs.GetInt ("bestCourse2TimePref");
				ObscuredPrefs.SetInt ("bestCourseTimePref", bestCourseTime);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime2-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime2-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime2-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime2-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime2-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime2-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime2-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime2-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime2-9Pref");
		
		}

		ResetScores ();
		SetPars();

		ObscuredPrefs.SetString ("courseTitlePref", title2);

		SceneManager.LoadScene ("2-1");
	}

	/// <summary>
	/// Same as GetPar1 for course 3: 3+2+2+2+2+3+2+2+3 = 21 in mode 1.
	/// </summary>
	public int GetPar3(){
		par1 = par3_1;par2 = par3_2;par3 = par3_3;par4 = par3_4;par5 = par3_5;
		par6 = par3_6;par7 = par3_7;par8 = par3_8;par9 = par3_9;
		parTotal3 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;

		return parTotal3;
	}
	/// <summary>
	/// Same steps as Course1 with course 3 keys (bestScore3, bestCourse3TimePref, bestTime3-kPref),
	/// gold3, title3 and scene 3-1.
	/// </summary>
	public void Course3(){
		if (msm.gameMode == 1) {
			parTotal = GetPar3 ();

			ObscuredPrefs.DeleteKey ("bestScorePref");
			if (ObscuredPrefs.HasKey ("bestScore3")) { // have this score for this course already?
				int bestScore = ObscuredPrefs.GetInt ("bestScore3");
				ObscuredPrefs.SetInt ("bestScorePref", bestScore);
			}

			ObscuredPrefs.SetInt ("goldPref", gold3);

		}else if (msm.gameMode == 2) {
			ObscuredPrefs.DeleteKey ("bestCourseTimePref");
			if (ObscuredPrefs.HasKey ("bestCourse3TimePref")) { // have this score for this course already?
				int bestCourseTime = ObscuredPrefs.GetInt ("bestCourse3TimePref");
				ObscuredPrefs.SetInt ("bestCourseTimePref", bestCourseTime);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime3-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime3-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime3-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime3-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime3-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime3-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime3-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime3-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime3-9Pref");
		
		}

		ResetScores ();
		SetPars();

		ObscuredPrefs.SetString ("courseTitlePref", title3);

		SceneManager.LoadScene ("3-1");
	}

	/// <summary>
	/// Same as GetPar1 for course 4: 2+2+2+2+2+3+2+2+3 = 20 in mode 1.
	/// </summary>
	public int GetPar4(){
		par1 = par4_1;par2 = par4_2;par3 = par4_3;par4 = par4_4;par5 = par4_5;
		par6 = par4_6;par7 = par4_7;par8 = par4_8;par9 = par4_9;
		parTotal4 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;

		return parTotal4;
	}
	/// <summary>
	/// Same steps as Course1 with course 4 keys (bestScore4, bestCourse4TimePref, bestTime4-kPref),
	/// gold4, title4 and scene 4-1.
	/// </summary>
	public void Course4(){
		if (msm.gameMode == 1) {
			parTotal = GetPar4 ();

			ObscuredPrefs.DeleteKey ("bestScorePref");
			if (ObscuredPrefs.HasKey ("bestScore4")) { // have this score for this course already?
				int bestScore = ObscuredPrefs.GetInt ("bestScore4");
				ObscuredPrefs.SetInt ("bestScorePref", bestScore);
			}

			ObscuredPrefs.SetInt ("goldPref", gold4);

		}else if (msm.gameMode == 2) {
			ObscuredPrefs.DeleteKey ("bestCourseTimePref");
			if (ObscuredPrefs.HasKey ("bestCourse4TimePref")) { // have this score for this course already?
				int bestCourseTime = ObscuredPrefs.GetInt ("bestCourse4TimePref");
				ObscuredPrefs.SetInt ("bestCourseTimePref", bestCourseTime);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime4-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime4-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime4-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime4-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime4-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime4-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime4-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime4-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime4-9Pref");
		
		}

		ResetScores ();
		SetPars();

		ObscuredPrefs.SetString ("courseTitlePref", title4);

		SceneManager.LoadScene ("4-1");
	}

	/// <summary>
	/// Same as GetPar1 for course 5: 2+3+2+2+3+2+2+3+3 = 22 in mode 1.
	/// </summary>
	public int GetPar5(){
		par1 = par5_1;par2 = par5_2;par3 = par5_3;par4 = par5_4;par5 = par5_5;
		par6 = par5_6;par7 = par5_7;par8 = par5_8;par9 = par5_9;
		parTotal5 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;

		return parTotal5;
	}
	/// <summary>
	/// Same steps as Course1 with course 5 keys (bestScore5, bestCourse5TimePref, bestTime5-kPref),
	/// gold5, title5 and scene 5-1.
	/// </summary>
	public void Course5(){
		if (msm.gameMode == 1) {
			parTotal = GetPar5 ();

			ObscuredPrefs.DeleteKey ("bestScorePref");
			if (ObscuredPrefs.HasKey ("bestScore5")) { // have this score for this course already?
				int bestScore = ObscuredPrefs.GetInt ("bestScore5");
				ObscuredPrefs.SetInt ("bestScorePref", bestScore);
			}

			ObscuredPrefs.SetInt ("goldPref", gold5);

		}else if (msm.gameMode == 2) {
			ObscuredPrefs.DeleteKey ("bestCourseTimePref");
			if (ObscuredPrefs.HasKey ("bestCourse5TimePref")) { // have this score for this course already?
				int bestCourseTime = ObscuredPrefs.GetInt ("bestCourse5TimePref");
				ObscuredPrefs.SetInt ("bestCourseTimePref", bestCourseTime);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime5-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime5-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime5-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime5-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime5-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime5-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime5-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime5-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime5-9Pref");
		
		}

		ResetScores ();
		SetPars();

		ObscuredPrefs.SetString ("courseTitlePref", title5);

		SceneManager.LoadScene ("5-1");
	}

	/// <summary>
	/// Same as GetPar1 for course 6: seven holes of 2 plus two of 3 give 20 in mode 1.
	/// </summary>
	public int GetPar6(){
		par1 = par6_1;par2 = par6_2;par3 = par6_3;par4 = par6_4;par5 = par6_5;
		par6 = par6_6;par7 = par6_7;par8 = par6_8;par9 = par6_9;
		parTotal6 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;

		return parTotal6;
	}
	/// <summary>
	/// Same steps as Course1 with course 6 keys (bestScore6, bestCourse6TimePref, bestTime6-kPref),
	/// gold6, title6 and scene 6-1.
	/// </summary>
	public void Course6(){
		if (msm.gameMode == 1) {
			parTotal = GetPar6 ();

			ObscuredPrefs.DeleteKey ("bestScorePref");
			if (ObscuredPrefs.HasKey ("bestScore6")) { // have this score for this course already?
				int bestScore = ObscuredPrefs.GetInt ("bestScore6");
				ObscuredPrefs.SetInt ("bestScorePref", bestScore);
			}

			ObscuredPrefs.SetInt ("goldPref", gold6);

		}else if (msm.gameMode == 2) {
			ObscuredPrefs.DeleteKey ("bestCourseTimePref");
			if (ObscuredPrefs.HasKey ("bestCourse6TimePref")) { // have this score for this course already?
				int bestCourseTime = ObscuredPrefs.GetInt ("bestCourse6TimePref");
				ObscuredPrefs.SetInt ("bestCourseTimePref", bestCourseTime);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime6-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime6-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime6-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime6-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime6-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime6-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime6-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime6-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime6-9Pref");
		
		}

		ResetScores ();
		SetPars();

		ObscuredPrefs.SetString ("courseTitlePref", title6);

		SceneManager.LoadScene ("6-1");
	}

	/// <summary>
	/// Same as GetPar1 for course 7: seven holes of 2 plus two of 3 give 20 in mode 1.
	/// </summary>
	public int GetPar7(){
		par1 = par7_1;par2 = par7_2;par3 = par7_3;par4 = par7_4;par5 = par7_5;
		par6 = par7_6;par7 = par7_7;par8 = par7_8;par9 = par7_9;
		parTotal7 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;

		return parTotal7;
	}
	/// <summary>
	/// Same steps as Course1 with course 7 keys (bestScore7, bestCourse7TimePref, bestTime7-kPref),
	/// gold7, title7 and scene 7-1.
	/// </summary>
	public void Course7(){
		if (msm.gameMode == 1) {
			parTotal = GetPar7 ();

			ObscuredPrefs.DeleteKey ("bestScorePref");
			if (ObscuredPrefs.HasKey ("bestScore7")) { // have this score for this course already?
				int bestScore = ObscuredPrefs.GetInt ("bestScore7");
				ObscuredPrefs.SetInt ("bestScorePref", bestScore);
			}

			ObscuredPrefs.SetInt ("goldPref", gold7);

		}else if (msm.gameMode == 2) {
			ObscuredPrefs.DeleteKey ("bestCourseTimePref");
			if (ObscuredPrefs.HasKey ("bestCourse7TimePref")) { // have this score for this course already?
				int bestCourseTime = ObscuredPrefs.GetInt ("bestCourse7TimePref");
				ObscuredPrefs.SetInt ("bestCourseTimePref", bestCourseTime);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime7-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime7-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime7-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime7-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime7-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime7-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime7-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime7-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime7-9Pref");
		
		}

		ResetScores ();
		SetPars ();

		ObscuredPrefs.SetString ("courseTitlePref", title7);

		SceneManager.LoadScene ("7-1");
	}

	/// <summary>
	/// Same as GetPar1 for course 8: 2+3+3+2+2+2+2+2+3 = 21 in mode 1.
	/// </summary>
	public int GetPar8(){
		par1 = par8_1;par2 = par8_2;par3 = par8_3;par4 = par8_4;par5 = par8_5;
		par6 = par8_6;par7 = par8_7;par8 = par8_8;par9 = par8_9;
		parTotal8 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;

		return parTotal8;
	}
	/// <summary>
	/// Same steps as Course1 with course 8 keys (bestScore8, bestCourse8TimePref, bestTime8-kPref),
	/// gold8, title8 and scene 8-1.
	/// </summary>
	public void Course8(){
		if (msm.gameMode == 1) {
			parTotal = GetPar8 ();

			ObscuredPrefs.DeleteKey ("bestScorePref");
			if (ObscuredPrefs.HasKey ("bestScore8")) { // have this score for this course already?
				int bestScore = ObscuredPrefs.GetInt ("bestScore8");
				ObscuredPrefs.SetInt ("bestScorePref", bestScore);
			}

			ObscuredPrefs.SetInt ("goldPref", gold8);

		}else if (msm.gameMode == 2) {
			ObscuredPrefs.DeleteKey ("bestCourseTimePref");
			if (ObscuredPrefs.HasKey ("bestCourse8TimePref")) { // have this score for this course already?
				int bestCourseTime = ObscuredPrefs.GetInt ("bestCourse8TimePref");
				ObscuredPrefs.SetInt ("bestCourseTimePref", bestCourseTime);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime8-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime8-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime8-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime8-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime8-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime8-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime8-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime8-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime8-9Pref");
		
		}

		ResetScores ();
		SetPars();

		ObscuredPrefs.SetString ("courseTitlePref", title8);

		SceneManager.LoadScene ("8-1");
	}

	/// <summary>
	/// Same as GetPar1 for course 9: 3+2+2+3+3+2+2+3+3 = 23 in mode 1, the highest total of the
	/// nine courses.
	/// </summary>
	public int GetPar9(){
		par1 = par9_1;par2 = par9_2;par3 = par9_3;par4 = par9_4;par5 = par9_5;
		par6 = par9_6;par7 = par9_7;par8 = par9_8;par9 = par9_9;
		parTotal9 = par1 + par2 + par3 + par4 + par5 + par6 + par7 + par8 + par9;

		return parTotal9;
	}
	/// <summary>
	/// Same steps as Course1 with course 9 keys (bestScore9, bestCourse9TimePref, bestTime9-kPref),
	/// gold9, title9 and scene 9-1.
	/// </summary>
	public void Course9(){
		if (msm.gameMode == 1) {
			parTotal = GetPar9 ();

			ObscuredPrefs.DeleteKey ("bestScorePref");
			if (ObscuredPrefs.HasKey ("bestScore9")) { // have this score for this course already?
				int bestScore = ObscuredPrefs.GetInt ("bestScore9");
				ObscuredPrefs.SetInt ("bestScorePref", bestScore);
			}

			ObscuredPrefs.SetInt ("goldPref", gold9);

		}else if (msm.gameMode == 2) {
			ObscuredPrefs.DeleteKey ("bestCourseTimePref");
			if (ObscuredPrefs.HasKey ("bestCourse9TimePref")) { // have this score for this course already?
				int bestCourseTime = ObscuredPrefs.GetInt ("bestCourse9TimePref");
				ObscuredPrefs.SetInt ("bestCourseTimePref", bestCourseTime);
			}
			bestTime1 = ObscuredPrefs.GetFloat ("bestTime9-1Pref");
			bestTime2 = ObscuredPrefs.GetFloat ("bestTime9-2Pref");
			bestTime3 = ObscuredPrefs.GetFloat ("bestTime9-3Pref");
			bestTime4 = ObscuredPrefs.GetFloat ("bestTime9-4Pref");
			bestTime5 = ObscuredPrefs.GetFloat ("bestTime9-5Pref");
			bestTime6 = ObscuredPrefs.GetFloat ("bestTime9-6Pref");
			bestTime7 = ObscuredPrefs.GetFloat ("bestTime9-7Pref");
			bestTime8 = ObscuredPrefs.GetFloat ("bestTime9-8Pref");
			bestTime9 = ObscuredPrefs.GetFloat ("bestTime9-9Pref");
		
		}

		ResetScores ();
		SetPars();

		ObscuredPrefs.SetString ("courseTitlePref", title9);

		SceneManager.LoadScene ("9-1");
	}

	/// <summary>
	/// Maps a scene name shaped course-hole to that hole's par from the Awake table, without
	/// touching the scratch fields; for example "5-2" returns par5_2, which is 3 in mode 1. Outside
	/// mode 1 every hole gives 0, the same value returned for a name that matches no case.
	/// </summary>
	public int GetHolePar(string sceneName){
		switch (sceneName){
		case "1-1": return par1_1;
		case "1-2": return par1_2;
		case "1-3": return par1_3;
		case "1-4": return par1_4;
		case "1-5": return par1_5;
		case "1-6": return par1_6;
		case "1-7": return par1_7;
		case "1-8": return par1_8;
		case "1-9": return par1_9;
		case "2-1": return par2_1;
		case "2-2": return par2_2;
		case "2-3": return par2_3;
		case "2-4": return par2_4;
		case "2-5": return par2_5;
		case "2-6": return par2_6;
		case "2-7": return par2_7;
		case "2-8": return par2_8;
		case "2-9": return par2_9;
		case "3-1": return par3_1;
		case "3-2": return par3_2;
		case "3-3": return par3_3;
		case "3-4": return par3_4;
		case "3-5": return par3_5;
		case "3-6": return par3_6;
		case "3-7": return par3_7;
		case "3-8": return par3_8;
		case "3-9": return par3_9;
		case "4-1": return par4_1;
		case "4-2": return par4_2;
		case "4-3": return par4_3;
		case "4-4": return par4_4;
		case "4-5": return par4_5;
		case "4-6": return par4_6;
		case "4-7": return par4_7;
		case "4-8": return par4_8;
		case "4-9": return par4_9;
		case "5-1": return par5_1;
		case "5-2": return par5_2;
		case "5-3": return par5_3;
		case "5-4": return par5_4;
		case "5-5": return par5_5;
		case "5-6": return par5_6;
		case "5-7": return par5_7;
		case "5-8": return par5_8;
		case "5-9": return par5_9;
		case "6-1": return par6_1;
		case "6-2": return par6_2;
		case "6-3": return par6_3;
		case "6-4": return par6_4;
		case "6-5": return par6_5;
		case "6-6": return par6_6;
		case "6-7": return par6_7;
		case "6-8": return par6_8;
		case "6-9": return par6_9;
		case "7-1": return par7_1;
		case "7-2": return par7_2;
		case "7-3": return par7_3;
		case "7-4": return par7_4;
		case "7-5": return par7_5;
		case "7-6": return par7_6;
		case "7-7": return par7_7;
		case "7-8": return par7_8;
		case "7-9": return par7_9;
		case "8-1": return par8_1;
		case "8-2": return par8_2;
		case "8-3": return par8_3;
		case "8-4": return par8_4;
		case "8-5": return par8_5;
		case "8-6": return par8_6;
		case "8-7": return par8_7;
		case "8-8": return par8_8;
		case "8-9": return par8_9;
		case "9-1": return par9_1;
		case "9-2": return par9_2;
		case "9-3": return par9_3;
		case "9-4": return par9_4;
		case "9-5": return par9_5;
		case "9-6": return par9_6;
		case "9-7": return par9_7;
		case "9-8": return par9_8;
		case "9-9": return par9_9;
		// Matching is exact and case-sensitive, so names with extra spaces, leading zeros or hole
		// numbers outside 1 to 9 all land here and return 0.
		default: return 0;
		}
	}
}
