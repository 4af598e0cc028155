using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class controls the confirmation buttons for resetting the data.
/// </summary>
public class ResetButtonController : MonoBehaviour {
    //FIELDS

    private SoundManager sndMan;
    /// <summary>
    /// The reset button that is swapped out while the confirmation buttons are shown.
    /// </summary>
    private GameObject r;
    private GameObject y;
    private GameObject n;
    private Text t;
    
    //METHODS

	private void Start ()
    {
        // The lookups here run once at start, so all four objects must be active when this runs or
        // GameObject.Find returns null.
        sndMan = FindObjectOfType<SoundManager>();
        //Get reset and its confirmation buttons and text
        r = GameObject.Find("Reset");
        y = GameObject.Find("YesReset");
        n = GameObject.Find("NoReset");
        t = GameObject.Find("resetText").GetComponent<Text>();
        //Disable the confirmation buttons initially
        y.gameObject.SetActive(false);
        n.gameObject.SetActive(false);
    }
    /// <summary>
    /// Asks user to confirm data reset, activating the confirmation buttons and deactivating the reset button.
    /// </summary>
    public void RequestReset()
    {
        sndMan.PlayClick();
        // The prompt text replaces whatever the reset text showed before; nothing in this class
        // restores it.
        t.text = "Are you sure?";
        r.gameObject.SetActive(false);
        y.gameObject.SetActive(true);
        n.gameObject.SetActive(true);
    }
}
