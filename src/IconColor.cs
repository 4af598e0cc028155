/*
 * At start, tints this Image once with the camera's background color.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconColor : MonoBehaviour {
	Camera cam;
	Image icon;

	void Start () {
		cam = FindObjectOfType<Camera> ();
		icon = GetComponent<Image> ();
		icon.color = cam.backgroundColor;
	}
}
