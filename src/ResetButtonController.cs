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
    private GameObject resetButton;
    private GameObject yesButton;
    private GameObject noButton;
    private Text resetText;
    
    //METHODS

	private void Start ()
    {
        // The lookups here run once at start, so all four objects must be active when this runs or
        // GameObject.Find returns null.
        sndMan = FindObjectOfType<SoundManager>();
        //Get reset and its confirmation buttons and text
        resetButton = GameObject.Find("Reset");
        yesButton = GameObject.Find("YesReset");
        noButton = GameObject.Find("NoReset");
        resetText = GameObject.Find("resetText").GetComponent<Text>();
        //Disable the confirmation buttons initially
        yesButton.gameObject.SetActive(false);
        noButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// Asks user to confirm data reset, activating the confirmation buttons and deactivating the reset button.
    /// </summary>
    public void RequestReset()
    {
        sndMan.PlayClick();
        // The prompt text replaces whatever the reset text showed before; nothing in this class
        // restores it.
        resetText.text = "Are you sure?";
        resetButton.gameObject.SetActive(false);
        yesButton.gameObject.SetActive(true);
        noButton.gameObject.SetActive(true);
    }
}
