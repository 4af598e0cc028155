using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class controlls the transformations and scaling of the currently active result object.
/// </summary>
public class ResultController : MonoBehaviour {
    //FIELDS

    /// <summary>Instance of MySceneManager</summary>
    private MySceneManager msm;

    /// <summary>Text instance</summary>
    public Text resultText;

    /// <summary>Instance of ScoreManager</summary>
    private ScoreManager sm;
    
    /// <summary>Instance of TimeManager</summary>
    private TimeManager timMan;
    
    /// <summary> Instance of TipManager </summary>
    private TipManager tipMan;
    
    /// <summary> Holds the color associated with the game version for use in other methods </summary>
    [HideInInspector]
    public string resultCol;
    
    /// <summary>Bool Flag for visibility</summary>
    [HideInInspector]
    public bool isVisible;
    
    /// <summary>Shadow component of the result</summary>
    private Shadow sh;
    
    /// <summary>Sets the time taken for the result to fully show up</summary>
    private float duration;
    
    /// <summary>Counter</summary>
    private float t;

    /// <summary>Starting color for the main result</summary>
    Color startColor;
    
    /// <summary> Ending color for the main result </summary>
    Color endColor;
    
    /// <summary>My red color</summary>
    private Color myRed;
    
    /// <summary>My green color</summary>
    private Color myGreen;
    
    /// <summary>My gold color</summary>
    private Color myGold;
    
    /// <summary>My improvement shadow red color</summary>
    private Color shRed;
    
    /// <summary>My improvement shadow green color</summary>
    private Color shGreen;
    
    /// <summary>My improvement shadow gold color</summary>
    private Color shGold;
    
    /// <summary>My improvement shadow white color</summary>
    private Color shWhite;
    
    /// <summary> Ending color for the shadow </summary>
    Color shEndColor;
    
    /// <summary> Starting color for the shadow </summary>
    Color shStartColor;

    /// <summary> RecTransform instance </summary>
    private RectTransform rt;

    /// <summary> Starting scale for the result object </summary>
    private float scale = 0.3f;
    
    /// <summary>Max scale for the result object</summary>
    private float maxScale = 1f;
    
    /// <summary>Scale Speed for ease of adjustments</summary>
    private float scaleSpeed = 2.5f;

    //METHODS

    /// <summary>
    /// This method finds the instances of MySceneManager, ScoreManager and TimeManager (in timed games), 
    /// and saves references to the Text and RectTransform components, sets the rect size.
    /// Sets colors, Shadows, text size, and disables the object by default.
    /// </summary>
	private void Start () {

        msm = FindObjectOfType<MySceneManager>();
        sm = FindObjectOfType<ScoreManager>();
        
        // TimeManager is only looked up in mode 2; Update reads it only in that mode.
        if (msm.gameMode == 2)
        {
            timMan = FindObjectOfType<TimeManager>();   
        }

        isVisible = false;
        resultText = GetComponent<Text>();
        rt = GetComponent<RectTransform>();
        // Fixed size so the large 220-point text fits without being clipped.
        rt.sizeDelta = new Vector2(1200f, 500f);
        sh = resultText.GetComponent<Shadow>();
        duration = 0.2f;
        t = 0f;
        // Colour components are given as 0-255 and divided by 255 because Unity's Color takes 0-1
        // values.
        myRed = new Color(255.0f/255.0f, 120.0f/255.0f, 120.0f/255.0f, 255.0f/255.0f);
        myGreen = new Color(120.0f/255.0f, 255.0f/255.0f, 120.0f/255.0f, 255.0f/255.0f);
        myGold = new Color(255.0f/255.0f,218.0f/255.0f,74.0f/255.0f,255.0f/255.0f);

        // Shadow colours are darker versions of the text colours at half opacity.
        shRed = new Color(108.0f/255.0f,51.0f/255.0f,51.0f/255.0f,0.5f);
        shGreen = new Color(51.0f/255.0f,108.0f/255.0f,51.0f/255.0f,0.5f);
        shGold = new Color(105.0f/255.0f,89.0f/255.0f,30.0f/255.0f,0.5f);
        shWhite = new Color(105.0f/255.0f,105.0f/255.0f,105.0f/255.0f,0.5f);
        // Both start colours are white with alpha 0, so the lerp fades in from fully transparent.
        shStartColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        startColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        sh.effectDistance = new Vector2(0f, -15f);
        resultText.fontSize = 220;
        // Called last because it writes resultText, which must already be assigned above.
        disableObject();
    }
    /// <summary>
    /// Handles what color the results text will take after a shot is taken.
    /// Also handles the scale of the object and lerps the color from transparent to its output color.
    /// </summary>
    private void Update()
    {
        
        // The result text and colours are rebuilt every frame while visible, so they follow any
        // change to the score or times.
        if (isVisible){
            //Juice handler for scoring games
            if (msm.gameMode == 1){
                // A hole in one always shows PERFECT, even when it is also par or under par.
                if (sm.score == 1){
                    resultText.text = "PERFECT!";
                    endColor = myGold;
                    shEndColor = shGold;
                }else if (sm.score == sm.parScore){
                    resultText.text = "PAR";
                    endColor = Color.white;
                    shEndColor = shWhite;
                }else{
                    // Positive means over par, e.g. 5 shots on par 3 gives "+2"; a negative value
                    // already carries its own minus sign.
                    int parRel = sm.score - sm.parScore;
                    
                    if (parRel > 0){
                        resultText.text = "+" + parRel.ToString();
                        endColor = myRed;
                        shEndColor = shRed;
                    }else{
                        resultText.text = parRel.ToString();
                        endColor = myGreen;
                        shEndColor = shGreen;
                    }
                }
            //Juice handler for timed games
            }else if (msm.gameMode == 2){
                //Convert the level time and best times to hundredths ints
                int levTime = timMan.FloatTimeToHundreths(timMan.levelTime);
                // Comparing in whole hundredths avoids float noise making equal times look
                // different.
                int gameBest = timMan.FloatTimeToHundreths(sm.bestTime);
                
                //Get the higher of the two
                int bigger = Mathf.Max(levTime, gameBest);
                
                //Calculate the time difference as a relevant score
                int timeRel;
                if (levTime == gameBest)
                {
                    timeRel = 0;
                }else{
                    // The absolute difference is used because the sign is added as text below,
                    // e.g. 1250 vs 1100 gives 150 shown with '+'.
                    timeRel = Mathf.Abs(levTime - gameBest);
                }
                //This covers all cases which aren't 00.00 seconds
                if (levTime != gameBest) {
                    //If the current level time is bigger, that means the player got worse this time
                    if (levTime == bigger){
                        endColor = myRed;
                        shEndColor = shRed;
                        resultText.text = "+" + timMan.IntHundrethsToString(timeRel);
                        resultCol = "red"; //This information is used in the TipManager
                    }else{
                        endColor = myGreen;
                        shEndColor = shGreen;
                        resultText.text = "-" + timMan.IntHundrethsToString(timeRel);
                        resultCol = "green"; //This information is used in the TipManager   
                    }
                }else{
                    endColor = Color.white;
                    shEndColor = shWhite;
                    resultCol = "white"; //This information is used in the TipManager
                    //0.00 will occur twice, the first time it occurs is when it signifies to add '+' preceding a "0.00"
                    if (timMan.startingBest == 0)
                    {
                        // A starting best of 0 means no saved time, so the raw level time is shown
                        // instead of a difference.
                        resultText.text = timMan.FloatTimeToString(timMan.levelTime);
                    }else{
                        resultText.text = "+" + "0.00";
                    }
                    
                }
                
            }
            
            // t grows past 1 by at most one frame step, and Color.Lerp clamps it, so the colours
            // settle on their end values.
            sh.effectColor = Color.Lerp(shStartColor, shEndColor, t);
            resultText.color = Color.Lerp(startColor, endColor, t);
            // Scale grows from 0.3 at 2.5 per second, reaching the cap of 1 in about 0.28 s.
            scale += scaleSpeed * Time.deltaTime;

            if (scale > maxScale){
                scale = maxScale;
            }
            transform.localScale = new Vector3(scale, scale, scale);
            
            if(t < 1.0f) {
                // With duration 0.2, the fade takes about 0.2 s.
                t += Time.deltaTime / duration;
            }
        }
    }
    /// <summary>
    /// Enables the isVisible bool
    /// </summary>
    public void enableObject(){
        isVisible = true;
    }
    /// <summary>
    /// Disables the isVisible bool and initialises counters and scale.
    /// </summary>
    public void disableObject(){
        isVisible = false;
        // Clearing the text and resetting t and scale lets the next enable replay the
        // grow-and-fade from the start.
        resultText.text = string.Empty;
        t = 0f;
        scale = 0.3f;
    }
}
