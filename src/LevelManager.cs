using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Runs a hole scene: its state flags, the ball's respawn, the saved hole and course times, and the
/// way on to the next hole.
/// </summary>
public class LevelManager : MonoBehaviour {

	public bool levelComplete;
	public bool controllable;
	public bool sbShowing;

	ScoreManager sm;
	TimeManager timMan;
	GameObject player;
	Vector3 startPosition;

	/// <summary>
	/// Tints the hole first, since IconColor reads the camera colour in its Start.
	/// </summary>
	void Awake () {
		levelComplete = false;
		controllable = true;
		sbShowing = false;

		GradientManager gm = FindObjectOfType<GradientManager> ();
		gm.SetCamera ();
		gm.SetGradient ();
	}

	void Start () {
		sm = FindObjectOfType<ScoreManager> ();
		timMan = FindObjectOfType<TimeManager> ();
		player = GameObject.Find ("Player");
		startPosition = player.transform.position;
	}

	/// <summary>
	/// The course number, from the scene name before the '-'.
	/// </summary>
	string GetCourse () {
		return SceneManager.GetActiveScene ().name.Split ('-') [0];
	}

	/// <summary>
	/// Puts the ball back where it started the hole, at rest and active.
	/// </summary>
	public void RespawnPlayer () {
		player.SetActive (true);
		player.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		player.transform.position = startPosition;
	}

	/// <summary>
	/// Saves this hole's time under the key that CourseController zeroes for a new round.
	/// </summary>
	public void UpdateCurrentHole () {
		ObscuredPrefs.SetFloat ("time" + sm.currentHole + "Pref", timMan.levelTime);
	}

	/// <summary>
	/// A first time sets the best and becomes the time shown; a faster time is saved as the best
	/// while the old best stays for the result; a slower or equal time saves nothing.
	/// </summary>
	public void StoreBestTime () {
		if (sm.bestTime == 0f) {
			SaveBestTime ();
			sm.bestTime = timMan.levelTime;
		} else if (timMan.levelTime < sm.bestTime) {
			SaveBestTime ();
		}
	}

	void SaveBestTime () {
		ObscuredPrefs.SetFloat ("bestTime" + GetCourse () + "-" + sm.currentHole + "Pref", timMan.levelTime);
		ObscuredPrefs.SetFloat ("bestTime" + sm.currentHole + "Pref", timMan.levelTime);
	}

	/// <summary>
	/// Saves the course time, the sum of the nine hole times in whole hundredths, when it beats the
	/// saved one or there is none.
	/// </summary>
	public void UpdateCourseBestTime () {
		int courseTime = 0;
		for (int i = 1; i <= 9; i++) {
			courseTime += timMan.FloatTimeToHundreths (ObscuredPrefs.GetFloat ("time" + i + "Pref"));
		}
		string key = "bestCourse" + GetCourse () + "TimePref";
		if (!ObscuredPrefs.HasKey (key) || ObscuredPrefs.GetInt (key) > courseTime) {
			ObscuredPrefs.SetInt (key, courseTime);
		}
	}

	public void NextHole () {
		int nextHole = sm.currentHole + 1;
		ObscuredPrefs.SetInt ("currentHolePref", nextHole);
		SceneManager.LoadScene (GetCourse () + "-" + nextHole);
	}
}
