using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// This class monitors the game's restart count, maintaining and updating the values between sessions.
/// </summary>
public class RestartManager : MonoBehaviour {
    //FIELDS

    /// <summary> The current restart count </summary>
    [HideInInspector]
    public int restartCount;
    
    /// <summary> The amount that resets begin at </summary>
    [HideInInspector]
    public int startingAmount;
    
    /// <summary> The amount rewarded after watching an advert </summary>
    [HideInInspector]
    public int rewardAmount;
    
    /// <summary> The total amount of playable maps in the free version of the game </summary>
    [HideInInspector]
    public int gameMaxAllowed;
    
    /// <summary> The amount of maps the current user is allowed access to <c>(3 for free version, up to 9 for paid version)</c> </summary>
    /// <remarks> Can be used for the display </remarks>
    [HideInInspector]
    public int currentGameAmount;

    /// <summary> AntiCheat flag for if the user has purchased the full game <c>(0 for free version, 1 for paid)</c> </summary>
    [HideInInspector]
    public int hasBoughtGame;
    
    private Text restartText;
    private SoundManager sndMan;

    /// <summary> Flag for whether the user is in or out of a game </summary>
    [HideInInspector]
    public bool inGame;

    //METHODS

    /// <summary> Singleton </summary>
    public static RestartManager instance = null;

    /// <summary>
    /// This method loads in the restart text and updates the restart count.
    /// </summary>
    private void Start()
    {
        // The first instance stays; a duplicate created by reloading a scene destroys its own
        // GameObject.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        
        // A destroyed duplicate still reaches the lines below in this frame, so they run once for
        // it too.
        DontDestroyOnLoad(gameObject);
        // These values are set here rather than as field initialisers, so other scripts reading
        // them before this Start runs see zero.
        startingAmount = 30;
        rewardAmount = 5;
        gameMaxAllowed = 3;
        inGame = false;
        SetCurrentGameAmount();
        UpdateRestartCount();
        sndMan = FindObjectOfType<SoundManager>();
    }
    /// <summary>
    /// This method sets the current hole count allowed for the player to play
    /// <c>(3 for free version, up to 9 for paid version)</c>
    /// </summary>
    /// <remarks>Can be used in map unlock mechanics</remarks>
    public void SetCurrentGameAmount()
    {
        restartCount = GetRestartCount();
        // Paid players and players with at least 3 restarts get the full allowance; otherwise the
        // allowance equals the remaining restarts, e.g. 2 restarts gives 2 maps.
        if (restartCount >= gameMaxAllowed || ObscuredPrefs.GetInt("hasBoughtGame") == 1)
        {
            currentGameAmount = gameMaxAllowed;
        }
        else
        {
            currentGameAmount = restartCount;
        }
    }
    /// <summary>
    /// This method grabs the restart count from ObscuredPrefs if there's a saved value, or saves the starting amount into ObscuredPrefs
    /// if not. 
    /// </summary>
    public int GetRestartCount()
    {
        int savedAmount; //Holds the final amount value
        
        //Attempt to load the restart amount from ObscuredPrefs
        if (ObscuredPrefs.HasKey("restartPref"))
        {
            // A saved value wins over startingAmount, so changing startingAmount only affects
            // players with no saved key.
            savedAmount = ObscuredPrefs.GetInt("restartPref");
        }
        else
        {
            savedAmount = startingAmount; //Set current amount to the starting amount
            // Writing the default on first read means later reads always find the key.
            ObscuredPrefs.SetInt("restartPref", savedAmount); //Save it into ObscuredPrefs
        }
        return savedAmount;
    }
    /// <summary>
    /// This method updates the restart count in-game and updates the 'Restarts Left' display. 
    /// </summary>
    public void UpdateRestartCount()
    {
        // Scene names are expected in "map-hole" form; a name without '-' gives a single element,
        // which is never "0".
        Scene scene = SceneManager.GetActiveScene(); //Current scene
        string name = scene.name; //Scene name for convenience

        //This array holds the results after splitting up the map+hole number (e.g. "1-1").
        //The first element is the map number
        string[] numbers = name.Split('-');
        
        //Hide the icon and original restart button on the reward map
        if (numbers[0] == "0")
        {
            //If the player has paid for the game
            if (ObscuredPrefs.GetInt("hasBoughtGame") == 1)
            {
                //Don't hide the restart button itself if it's the Adverts map
                if (name != "0-adverts")
                {
                    //Hide the restart button
                    GameObject.Find("RestartButton").SetActive(false);
                }
                else
                {
                    restartCount = GetRestartCount(); //Retrieve restart count.
                    restartText = GameObject.Find("RestartText").GetComponent<Text>(); //Get the restart UI text component.
                    // The "00" format pads to two digits, so 5 shows as "05" and 123 shows as
                    // "123".
                    restartText.text = restartCount.ToString("00"); //Update the UI with the current restart count.
                }
            }
            else
            {
                // Free players on any map-0 scene see the remaining restarts.
                restartCount = GetRestartCount(); //Retrieve restart count.
                restartText = GameObject.Find("RestartText").GetComponent<Text>(); //Get the restart UI text component.
                restartText.text = restartCount.ToString("00"); //Update the UI with the current restart count. 
            }
        }
        //Else get the current game amount
        else
        {
            // In game scenes the display shows currentGameAmount, not restartCount, so
            // SetCurrentGameAmount must run first for it to be current.
            restartText = GameObject.Find("RestartText").GetComponent<Text>(); //Get the restart UI text component.
            restartText.text = currentGameAmount.ToString("00"); //Update the UI with the current game limit.
        }
    }
    /// <summary>
    /// This coroutine shrinks the big restart button, rewards the player, then scales the button back to normal.
    /// </summary>
    public IEnumerator AnimateReward()
    {
        // Both 1-second shrink tweens finish before the reward is applied, so the count changes
        // while the button is invisible.
        GameObject br = GameObject.Find("Canvas/BigRestart");
        yield return new WaitForSeconds(0.2f); //Wait a short while
        LeanTween.scaleX(br, 0f, 1f).setEase(LeanTweenType.easeInOutSine); //Shrink the object to nothing horizontally
        LeanTween.scaleY(br, 0f, 1f).setEase(LeanTweenType.easeInOutSine); //Shrink the object to nothing vertically
        yield return new WaitForSeconds(1f); //Wait a short while
        RewardPlayer();
        yield return new WaitForSeconds(0.2f); //Wait a short while to let above tweens finish
        // Grow starts 0.4 s after being queued and lasts 0.2 s, so the button is back to full size
        // about 1.8 s after the coroutine starts.
        LeanTween.scaleX(br, 1f, 0.2f).setEase(LeanTweenType.easeInOutSine).setDelay(0.4f); //Expand back to normal
        LeanTween.scaleY(br, 1f, 0.2f).setEase(LeanTweenType.easeInOutSine).setDelay(0.4f);
    }
    /// <summary>
    /// This method updates the restart count in ObscuredPrefs and in-game.
    /// </summary>
    public void RewardPlayer()
    {
        // The in-memory count is the base here, so it must already hold the saved value or the
        // saved total is overwritten with a smaller one.
        restartCount += rewardAmount; //Increment the restart count
        ObscuredPrefs.SetInt("restartPref", restartCount); //Save to ObscuredPrefs
        UpdateRestartCount(); //Set the text
    }
    /// <summary>
    /// Marks the game as bought, refills restarts to startingAmount, and thanks the player when on
    /// the adverts map.
    /// </summary>
    public void BuyGame()
    {
        ObscuredPrefs.SetInt("hasBoughtGame", 1);
        Scene scene = SceneManager.GetActiveScene(); //Current scene
        string name = scene.name; //Scene name for convenience
        // Buying always resets restarts to startingAmount, replacing any count earned from
        // adverts.
        restartCount = startingAmount;
        ObscuredPrefs.SetInt("restartPref", restartCount); //Save to ObscuredPrefs
        UpdateRestartCount(); //Set the text
        if (name == "0-adverts")
        {
            Text msgText = GameObject.Find("AdMsg").GetComponent<Text>();
            msgText.text = "You got the full game!";
        }
        sndMan.PlayGreen();
    }
}
