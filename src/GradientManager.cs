/*
 * Colors each course by its world number. The camera background and the sprite tagged Gradient
 * each get one of nine fixed colors, chosen by the number before the first dash in the active
 * scene's name. The palette is assigned in Awake, so it replaces any values set in the Inspector.
 * One instance persists across scene loads. SetCamera and SetGradient look up the camera and
 * sprite on every call, so they act on whichever scene is active at that moment.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GradientManager : MonoBehaviour {

	Camera cam;

	public Color cam1;
	public Color cam2;
	public Color cam3;
	public Color cam4;
	public Color cam5;
	public Color cam6;
	public Color cam7;
	public Color cam8;
	public Color cam9;

	public Color grad1;
	public Color grad2;
	public Color grad3;
	public Color grad4;
	public Color grad5;
	public Color grad6;
	public Color grad7;
	public Color grad8;
	public Color grad9;

	/// <summary>
	/// Singleton reference; a later copy destroys its own GameObject.
	/// </summary>
	public static GradientManager instance = null;

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);

		cam1 = new Color(135f/255f, 169f/255f, 203f/255f, 1f);		// 87a9cb
		cam2 = new Color(102f/255f, 99f/255f, 112f/255f, 1f);		// 666370
		cam3 = new Color(90f/255f, 131f/255f, 133f/255f, 1f);		// 5a8385
		cam4 = new Color(135f/255f, 113f/255f, 133f/255f, 1f);		// 877185
		cam5 = new Color(131f/255f, 161f/255f, 156f/255f, 1f);		// 83a19c
		cam6 = new Color(79f/255f, 79f/255f, 79f/255f, 1f);			// 4f4f4f
		cam7 = new Color(164f/255f, 100f/255f, 109f/255f, 1f);		// a4646d
		cam8 = new Color(201f/255f, 145f/255f, 110f/255f, 1f);		// c9916e
		cam9 = new Color(56f/255f, 75f/255f, 79f/255f, 1f);         // 384b4f

		grad1 = new Color(83f/255f, 178f/255f, 83f/255f, 1f);		// 53b253
		grad2 = new Color(180f/255f, 66f/255f, 66f/255f, 1f);		// b44242
		grad3 = new Color(27f/255f, 116f/255f, 152f/255f, 1f);		// 1b7498
		grad4 = new Color(123f/255f, 159f/255f, 102f/255f, 1f);		// 7b9f66
		grad5 = new Color(143f/255f, 123f/255f, 141f/255f, 1f);		// 8f7b8d
		grad6 = new Color(251f/255f, 231f/255f, 166f/255f, 1f);		// fbe7a6
		grad7 = new Color(70f/255f, 128f/255f, 107f/255f, 1f);		// 46806b
		grad8 = new Color(203f/255f, 107f/255f, 69f/255f, 1f);		// cb6b45
		grad9 = new Color(91f/255f, 140f/255f, 90f/255f, 1f);		// 5b8c5a
	}

	/// <summary>
	/// Parses the text before the first '-' in the scene name, so "3-5" gives 3. If that text is
	/// not an integer, TryParse leaves 0, which matches no color below.
	/// </summary>
	int GetWorldNumber() {
		Scene currentScene = SceneManager.GetActiveScene();
		string currentName = currentScene.name;
		string[] worldNumber = currentName.Split(new char[]{'-'});
		int cWorld;
		int.TryParse (worldNumber[0], out cWorld);
		return cWorld;
	}

	/// <summary>
	/// Sets the camera to clear with a solid color so the background color is actually drawn. A
	/// world outside 1 to 9 keeps the camera's current color.
	/// </summary>
	public void SetCamera() {
		
		cam = FindObjectOfType<Camera> ();
		cam.clearFlags = CameraClearFlags.SolidColor;
		int cWorld = GetWorldNumber ();

		if (cWorld == 1) {
			cam.backgroundColor = cam1;
		} else if (cWorld == 2) {
			cam.backgroundColor = cam2;
		} else if (cWorld == 3) {
			cam.backgroundColor = cam3;
		} else if (cWorld == 4) {
			cam.backgroundColor = cam4;
		} else if (cWorld == 5) {
			cam.backgroundColor = cam5;
		} else if (cWorld == 6) {
			cam.backgroundColor = cam6;
		} else if (cWorld == 7) {
			cam.backgroundColor = cam7;
		} else if (cWorld == 8) {
			cam.backgroundColor = cam8;
		} else if (cWorld ==  9) {
			cam.backgroundColor = cam9;
		}
	}

	/// <summary>
	/// Tints the Gradient-tagged sprite by world. A world outside 1 to 9 leaves its color
	/// unchanged.
	/// </summary>
	public void SetGradient() {
		int cWorld = GetWorldNumber ();
		SpriteRenderer sprite = GameObject.FindGameObjectWithTag ("Gradient").GetComponent<SpriteRenderer> ();

		if (cWorld == 1) {
			sprite.color = grad1;
		} else if (cWorld == 2) {
			sprite.color = grad2;
		} else if (cWorld == 3) {
			sprite.color = grad3;
		} else if (cWorld == 4) {
			sprite.color = grad4;
		} else if (cWorld == 5) {
			sprite.color = grad5;
		} else if (cWorld == 6) {
			sprite.color = grad6;
		} else if (cWorld == 7) {
			sprite.color = grad7;
		} else if (cWorld == 8) {
			sprite.color = grad8;
		} else if (cWorld ==  9) {
			sprite.color = grad9;
		}
	}
}
