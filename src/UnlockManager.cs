using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Sits on GPGManager's object. Course i opens once course i-1 has been completed in either mode.
/// </summary>
public class UnlockManager : MonoBehaviour {

	GPGManager gpg;

	void Awake () {
		gpg = GetComponent<GPGManager> ();
	}

	/// <summary>
	/// Reports the unlock achievement of each open course from 2 to 9.
	/// </summary>
	public void UnlockCourses () {
		for (int i = 2; i <= 9; i++) {
			int n = i - 1;
			if (ObscuredPrefs.GetInt ("playsCourse" + n + "ClassicPref") > 0 || ObscuredPrefs.GetInt ("playsCourse" + n + "Pref") > 0) {
				gpg.AchUnlockCourse (i);
			}
		}
	}
}
