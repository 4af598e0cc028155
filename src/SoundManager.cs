using UnityEngine;

/// <summary>
/// Survives scene loads as the single copy and plays the game's sounds, each its own clip, unless
/// muted.
/// </summary>
public class SoundManager : MonoBehaviour {

	public bool isMuted;

	AudioSource source;
	AudioClip jump, ping, green, red, white, complete, click;

	public static SoundManager instance = null;

	void Awake () {
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);

		source = gameObject.AddComponent<AudioSource> ();
		jump = Resources.Load<AudioClip> ("Sounds/jump");
		ping = Resources.Load<AudioClip> ("Sounds/ping");
		green = Resources.Load<AudioClip> ("Sounds/green");
		red = Resources.Load<AudioClip> ("Sounds/red");
		white = Resources.Load<AudioClip> ("Sounds/white");
		complete = Resources.Load<AudioClip> ("Sounds/complete");
		click = Resources.Load<AudioClip> ("Sounds/click");
	}

	/// <summary>
	/// Plays the clip at the given volume, or nothing while muted.
	/// </summary>
	void Play (AudioClip clip, float volume) {
		if (!isMuted) {
			source.PlayOneShot (clip, volume);
		}
	}

	public void PlayJump (float volume) { Play (jump, volume); }
	public void PlayPing (float volume) { Play (ping, volume); }
	public void PlayGreen () { Play (green, 1f); }
	public void PlayRed () { Play (red, 1f); }
	public void PlayWhite () { Play (white, 1f); }
	public void PlayComplete () { Play (complete, 1f); }
	public void PlayClick () { Play (click, 1f); }
}
