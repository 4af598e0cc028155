using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Times the hole in timed games and formats times as seconds with two decimals.
/// </summary>
public class TimeManager : MonoBehaviour {

	public float levelTime;
	public string formattedTime;
	public Text timerText;
	public int startingBest;

	MySceneManager msm;
	LevelManager lm;

	void Awake () {
		timerText = GameObject.Find ("Canvas/TimerUI").GetComponent<Text> ();
	}

	void Start () {
		msm = FindObjectOfType<MySceneManager> ();
		lm = FindObjectOfType<LevelManager> ();
		levelTime = 0f;
	}

	/// <summary>
	/// In timed games the clock runs, and shows, until the hole is complete.
	/// </summary>
	void Update () {
		if (msm.gameMode == 2 && !lm.levelComplete) {
			levelTime += Time.deltaTime;
			formattedTime = FloatTimeToString (levelTime);
			timerText.text = formattedTime;
		}
	}

	/// <summary>
	/// Whole hundredths of a second, cut and not rounded: 5.237 gives 523.
	/// </summary>
	public int FloatTimeToHundreths (float seconds) {
		return (int)((decimal)seconds * 100);
	}

	/// <summary>
	/// Seconds with two decimals: 523 gives "5.23", 7 gives "0.07".
	/// </summary>
	public string IntHundrethsToString (int hundredths) {
		return (hundredths / 100).ToString () + "." + (hundredths % 100).ToString ("00");
	}

	public string FloatTimeToString (float seconds) {
		return IntHundrethsToString (FloatTimeToHundreths (seconds));
	}
}
