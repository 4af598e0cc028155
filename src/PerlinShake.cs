using System.Collections;
using UnityEngine;

/// <summary>
/// Sits on the camera and shakes it for a moment by Perlin noise offsets, then puts it back.
/// </summary>
public class PerlinShake : MonoBehaviour {

	public float duration = 0.4f;
	public float speed = 20f;
	public float magnitude = 0.3f;

	public void PlayShake () {
		StartCoroutine (Shake ());
	}

	IEnumerator Shake () {
		Vector3 origin = transform.position;
		float elapsed = 0f;

		while (elapsed < duration) {
			elapsed += Time.deltaTime;
			// The shake fades out over the duration.
			float damper = 1f - elapsed / duration;
			float x = (Mathf.PerlinNoise (elapsed * speed, 0.5f) * 2f - 1f) * magnitude * damper;
			float y = (Mathf.PerlinNoise (0.5f, elapsed * speed) * 2f - 1f) * magnitude * damper;
			transform.position = new Vector3 (origin.x + x, origin.y + y, origin.z);
			yield return null;
		}
		transform.position = origin;
	}
}
