/*
 * Activates its own GameObject on Start and has public methods to show or hide it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelGUIController : MonoBehaviour {

	void Start() {
		enableObject ();
	}

	public void enableObject()
	{
		this.gameObject.SetActive(true);
	}

	public void disableObject()
	{
		this.gameObject.SetActive(false);
	}
}
