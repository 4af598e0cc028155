/*
 * Public methods that let UI events or scripts show or hide this GameObject.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameGUIController : MonoBehaviour {

	public void enableObject()
	{
		this.gameObject.SetActive(true);
	}

	public void disableObject()
	{
		this.gameObject.SetActive(false);
	}
}
