/*
 * Public methods that show or hide this GameObject by setting it active or inactive.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EnableObject : MonoBehaviour {

	public void enableObject()
	{
		this.gameObject.SetActive(true);
	}

	public void disableObject()
	{
		this.gameObject.SetActive(false);
	}
}
