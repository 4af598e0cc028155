using UnityEngine;

/// <summary>
/// Sits on the hole's tip, which the end of the hole hides.
/// </summary>
public class TipManager : MonoBehaviour {

	public void DisableTip () {
		gameObject.SetActive (false);
	}
}
