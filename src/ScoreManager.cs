using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// This class identifies what game mode the user selected through the MySceneManager and handles anything to do with
/// either score or time.
/// </summary>
public class ScoreManager : MonoBehaviour {
    //FIELDS

    /// <summary>Instance of MySceneManager</summary>
    private MySceneManager msm;
    
    /// <summary>Instance of TimeManager</summary>
    private TimeManager timMan;
    
    /// <summary>Text instance for the shots UI</summary>
    private Text scoreText;
    
    /// <summary>Text instance for the par UI</summary>
    private Text parText;
    
    /// <summary>Stores the current number of strokes the player has taken</summary>
    public int score;
    
    
    /// <summary>Stores the current par of the current scene, either fetched from a saved game scene or set to
    /// the default in the Editor</summary>
	public int parScore;
    
    /// <summary>Stores the current hole</summary>
    public int currentHole;

    /// <summary> Stores the time value to beat for the current hole from a scene value fetched from the file.
    /// Also used in Result Controller to grab in order to set the result text </summary>
    public float bestTime;
	
    //METHODS

	/// <summary>
    /// At the start, the ScoreManager is assigned references to MySceneManager and TimeManager. Then, it fetches
    /// the current hole number, and sets the par (scored games) or the best time (timed games) to the saved values.
    /// </summary>
    private void Start () 
    {
        //Find a reference to MySceneManager
        msm = FindObjectOfType<MySceneManager>();
        // TimeManager is needed only in timed mode; in scored mode this may be null.
        timMan = FindObjectOfType<TimeManager>();

        //Get the current hole number
        currentHole = ObscuredPrefs.GetInt("currentHolePref");
        
        // Mode 1 is scored, mode 2 is timed; any other value leaves par, best time and the UI
        // references unset.
        if (msm.gameMode == 1)
        {
            //Set to the current par
            //Can't use a switch for this since there are no dynamic values for prefs
            if (currentHole == 1)
            {
                // A missing key returns 0, giving a par of 0.
                parScore = ObscuredPrefs.GetInt("par1Pref");
            }else if (currentHole == 2)
            {
                parScore = ObscuredPrefs.GetInt("par2Pref");
            }else if (currentHole == 3)
            {
                parScore = ObscuredPrefs.GetInt("par3Pref");
            }
            else if (currentHole == 4)
            {
                parScore = ObscuredPrefs.GetInt("par4Pref");
            }
            else if (currentHole == 5)
            {
                parScore = ObscuredPrefs.GetInt("par5Pref");
            }
            else if (currentHole == 6)
            {
                parScore = ObscuredPrefs.GetInt("par6Pref");
            }
            else if (currentHole == 7)
            {
                parScore = ObscuredPrefs.GetInt("par7Pref");
            }
            else if (currentHole == 8)
            {
                parScore = ObscuredPrefs.GetInt("par8Pref");
            }
            else if (currentHole == 9)
            {
                // A hole outside 1-9 leaves parScore at its Inspector value.
                parScore = ObscuredPrefs.GetInt("par9Pref");
            }
            // The UI references are found only in scored mode, which is why Update writes the
            // shots text only in mode 1.
            parText = GameObject.Find("Canvas/ParUI").GetComponent<Text>();
            scoreText = GameObject.Find("Canvas/ShotsUI").GetComponent<Text>();
            parText.text = parScore.ToString();

        }
        
        else if (msm.gameMode == 2)
        {
            //Set to the current time we need to beat
            //Can't use a switch for this since there are no dynamic values for prefs
            if (currentHole == 1)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime1Pref");
            }else if (currentHole == 2)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime2Pref");
            }else if (currentHole == 3)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime3Pref");
            }
            else if (currentHole == 4)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime4Pref");
            }
            else if (currentHole == 5)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime5Pref");
            }
            else if (currentHole == 6)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime6Pref");
            }
            else if (currentHole == 7)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime7Pref");
            }
            else if (currentHole == 8)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime8Pref");
            }
            else if (currentHole == 9)
            {
                bestTime = ObscuredPrefs.GetFloat("bestTime9Pref");
            }
            // A missing best-time key reads as 0, making startingBest 0, which ResultController
            // treats as no previous time.
            timMan.startingBest = timMan.FloatTimeToHundreths(bestTime);
        }
        
    }
	
    /// <summary>
    /// This method updates the score using the ShotsUI component reference in every frame (for game mode 1).
    /// </summary>
    public void Update()
    {
        if (msm.gameMode == 1)
        {
            // Written every frame so the shots display follows score without callers updating it.
            scoreText.text = score.ToString();    
        }
    }
}
