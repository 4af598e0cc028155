using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The timed scoreboard's parts, found among its own children when it wakes, so that HitTarget
/// can read them in its Start.
/// </summary>
public class ScoreboardTimedController : MonoBehaviour {

	public Text liveScoreText;
	public GameObject nextB;
	public GameObject coursesB;
	public GameObject restartB;
	public Text playsNum;

	void Awake () {
		liveScoreText = transform.Find ("LiveScore").GetComponent<Text> ();
		nextB = transform.Find ("NextB").gameObject;
		coursesB = transform.Find ("CoursesB").gameObject;
		restartB = transform.Find ("RestartB").gameObject;
		playsNum = transform.Find ("PlaysNum").GetComponent<Text> ();
	}
}
