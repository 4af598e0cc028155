using UnityEngine;

/// <summary>
/// Holds the game's one theme: the ball's pattern and the colours of the ball, its trail and its
/// splashes.
/// </summary>
public class ThemeManager : MonoBehaviour {

	public Sprite currentPattern;
	public Color currentBall;
	public Color currentTrail;
	public Color currentSplash;

	void Awake () {
		currentPattern = null;
		currentBall = Color.white;
		currentTrail = Color.white;
		currentSplash = new Color (240f/255f, 240f/255f, 240f/255f, 1f);
	}
}
