/*
 * Ends a hole when the player touches this target: it marks the level complete, then runs a timed
 * sequence of particles, sounds, saved stats and a scoreboard animation. Start gathers scene
 * references once, taking the classic scoreboard for game mode 1, or the timed scoreboard and
 * timer for mode 2. Later code uses whichever set matches the mode. On the ninth hole it also
 * counts a course play and brings in the restart and courses buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityStandardAssets.ImageEffects;

public class HitTarget : MonoBehaviour {

	SoundManager sndMan;
	ScoreManager scoreMan;
	TimeManager timMan;
	LevelManager lm;
	MySceneManager msm;

	GameGUIController scoreboard;
	ScoreboardController sc;
	ScoreboardTimedController stc;

	GameObject tarPar;
	ResultController result;
	GameObject[] gui;
	Camera cam;
	BlurOptimized blur;
	PerlinShake ps;

	GameObject liveScore;
	GameObject nextB;
	GameObject coursesB;
	GameObject restartB;

	string playsPref;

	void Start () {

		msm = FindObjectOfType<MySceneManager> ();
		sndMan = FindObjectOfType<SoundManager> ();
		scoreMan = FindObjectOfType<ScoreManager> ();
		lm = FindObjectOfType<LevelManager> ();
		scoreboard = FindObjectOfType<GameGUIController> ();
		if (msm.gameMode == 1) {
			sc = FindObjectOfType<ScoreboardController> ();
			liveScore = sc.liveScoreText.gameObject;
			nextB = sc.nextB;
			coursesB = sc.coursesB;
			restartB = sc.restartB;
		} else if (msm.gameMode == 2) {
			stc = FindObjectOfType<ScoreboardTimedController> ();
			timMan = FindObjectOfType<TimeManager> ();
			liveScore = stc.liveScoreText.gameObject;
			nextB = stc.nextB;
			coursesB = stc.coursesB;
			restartB = stc.restartB;
		}

		cam = FindObjectOfType<Camera> ();
		ps = cam.GetComponent<PerlinShake> ();
		blur = cam.GetComponent<BlurOptimized> ();
		// Blur stays off until the scoreboard slides in.
		blur.enabled = false;
		tarPar = Resources.Load ("TargetParticle") as GameObject;
		result = GameObject.Find ("Canvas/ResultUI").GetComponent<ResultController> ();
	}

	/// <summary>
	/// The levelComplete check makes this run only once per hole, even if the player touches the
	/// target again. Time scale is reset to 1 so the waits below run at normal speed. Only impacts
	/// faster than 20 shake the camera.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.name.StartsWith("Player") && !lm.levelComplete)
		{
			lm.levelComplete = true;
			Time.timeScale = 1f;
			if (col.relativeVelocity.magnitude > 20f) {
				ps.PlayShake ();
			}
			StartCoroutine (EndSequence ());
		}
	}

	IEnumerator EndSequence() {
		Instantiate (tarPar, transform.position, transform.rotation);
		result.enableObject ();
		sndMan.PlayPing(1.0f);

		if (scoreMan.currentHole == 9) {
			UpdatePlayCount ();
		}

		if (msm.gameMode == 1) {
			yield return new WaitForSeconds (1.2f);
		} else if (msm.gameMode == 2) {
			// In timed mode, the final level time is shown on the timer and the best times are
			// saved before the wait. The course best is updated only on hole 9.
			timMan.formattedTime = timMan.FloatTimeToString (timMan.levelTime);
			timMan.timerText.text = timMan.formattedTime;
			lm.UpdateCurrentHole ();
			lm.StoreBestTime ();

			if (scoreMan.currentHole == 9) {
				lm.UpdateCourseBestTime ();
			}
			yield return new WaitForSeconds (1.2f);
		}

		// levelComplete is checked again after the 1.2 second wait.
		if (lm.levelComplete) {
			blur.enabled = true;
			lm.sbShowing = true;
			result.disableObject ();
			if (FindObjectOfType<TipManager>() != null) {
				FindObjectOfType<TipManager> ().DisableTip ();
			}
			// Slides the scoreboard to y -20 over 0.6 seconds, ignoring time scale.
			LeanTween.move (scoreboard.gameObject.GetComponent<RectTransform> (), new Vector3 (0f, -20f, 0f), 0.6f).setEase (LeanTweenType.easeOutQuint).setIgnoreTimeScale (true);

			if (msm.gameMode == 1) {
				// Classic mode picks the sound by comparing the score to par: under par is green,
				// over par is red, and equal is white. Timed mode uses the result color instead.
				if (scoreMan.score < scoreMan.parScore) {
					sndMan.PlayGreen ();
				} else if (scoreMan.score > scoreMan.parScore) {
					sndMan.PlayRed ();
				} else {
					sndMan.PlayWhite ();
				}
			} else if (msm.gameMode == 2) {
				if (result.resultCol == "green") {
					sndMan.PlayGreen ();
				} else if (result.resultCol == "red") {
					sndMan.PlayRed ();
				} else {
					sndMan.PlayWhite ();
				}
			}

			if (scoreMan.currentHole != 9) {
				LeanTween.scaleX (liveScore, 1.3f, 0.22f).setEase (LeanTweenType.easeInOutSine).setLoopPingPong (1).setDelay (0.18f);
				LeanTween.scaleY (liveScore, 1.3f, 0.22f).setEase (LeanTweenType.easeInOutSine).setLoopPingPong (1).setDelay (0.18f);

				LeanTween.scaleX (nextB, 1.04f, 0.8f).setEase (LeanTweenType.easeInOutSine).setLoopPingPong (0).setDelay (0.3f);
				LeanTween.scaleY (nextB, 1.04f, 0.8f).setEase (LeanTweenType.easeInOutSine).setLoopPingPong (0).setDelay (0.3f);
			} else {
				StartCoroutine(CompleteAudio());

				LeanTween.scaleX (liveScore, 1.1f, 0.6f).setEase (LeanTweenType.easeInOutSine).setLoopPingPong (0).setDelay (0.18f);
				LeanTween.scaleY (liveScore, 1.1f, 0.6f).setEase (LeanTweenType.easeInOutSine).setLoopPingPong (0).setDelay (0.18f);

				// The restart and courses buttons grow to full size after 0.3 and 0.6 seconds, so
				// they appear one after the other.
				LeanTween.scaleX (restartB, 1.0f, 0.6f).setEase (LeanTweenType.easeOutBack).setDelay (0.3f);
				LeanTween.scaleY (restartB, 1.0f, 0.6f).setEase (LeanTweenType.easeOutBack).setDelay (0.3f);
				LeanTween.scaleX (coursesB, 1.0f, 0.6f).setEase (LeanTweenType.easeOutBack).setDelay (0.6f);
				LeanTween.scaleY (coursesB, 1.0f, 0.6f).setEase (LeanTweenType.easeOutBack).setDelay (0.6f);
			}
		}
	}

	IEnumerator CompleteAudio() {
		yield return new WaitForSeconds (1.1f);
		sndMan.PlayComplete ();
	}

	/// <summary>
	/// Runs only while hasUpdatedPlayCountPref is false, then sets it to true so each pass is
	/// counted once. The key uses the scene's world prefix: scene "4-9" gives playsCourse4Pref in
	/// mode 2 and playsCourse4ClassicPref in mode 1. A missing key starts at 1, and the count is
	/// shown with thousands separators.
	/// </summary>
	void UpdatePlayCount() {
		if (!ObscuredPrefs.GetBool ("hasUpdatedPlayCountPref")) {
			Scene currentScene = SceneManager.GetActiveScene ();
			string currentName = currentScene.name;
			string[] worldNumber = currentName.Split (new char[]{ '-' });

			if (msm.gameMode == 1) {				
				playsPref = "playsCourse" + worldNumber [0] + "ClassicPref";
			} else if (msm.gameMode == 2) {				
				playsPref = "playsCourse" + worldNumber [0] + "Pref";
			}

			if (ObscuredPrefs.HasKey (playsPref)) {
				int plays = ObscuredPrefs.GetInt (playsPref);
				ObscuredPrefs.SetInt (playsPref, plays + 1);
			} else {
				ObscuredPrefs.SetInt (playsPref, 1);
			}

			if (msm.gameMode == 1) {
				sc.playsNum.text = ObscuredPrefs.GetInt (playsPref).ToString ("N0");
			} else if (msm.gameMode == 2) {
				stc.playsNum.text = ObscuredPrefs.GetInt (playsPref).ToString ("N0");
			}

			ObscuredPrefs.SetBool ("hasUpdatedPlayCountPref", true);
		}
	}
}
