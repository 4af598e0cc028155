using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Survives scene loads as the single copy. It holds the game mode (1 classic, 2 timed) and the
/// name of the scene last read.
/// </summary>
public class MySceneManager : MonoBehaviour {

	public int gameMode;
	public string sceneName;

	public static MySceneManager instance = null;

	/// <summary>
	/// Reads the scene name at once, since GPGManager's start-up sign-in compares it with "splash".
	/// </summary>
	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
		GetSceneName ();
	}

	public void GetSceneName () {
		sceneName = SceneManager.GetActiveScene ().name;
	}
}
