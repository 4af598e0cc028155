using UnityEngine;

/// <summary>
/// Slides the scoreboard back to where it was when the scene started.
/// </summary>
public class ScoreboardManager : MonoBehaviour {

	LevelManager lm;
	GameObject scoreboard;
	Vector3 startPosition;

	void Start () {
		lm = FindObjectOfType<LevelManager> ();
		scoreboard = FindObjectOfType<GameGUIController> ().gameObject;
		startPosition = scoreboard.transform.position;
	}

	public void HideScoreboard () {
		LeanTween.move (scoreboard.GetComponent<RectTransform> (), startPosition, 0.6f).setEase (LeanTweenType.easeOutQuint).setIgnoreTimeScale (true);
		lm.sbShowing = false;
	}
}
