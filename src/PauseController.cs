/*
 * Toggles a pause menu of four prefab buttons on the UI canvas. Start sizes and dims the pause
 * icon, resets the global time scale and calls MakeMenu, which spawns the buttons 250 units left
 * of this object. PauseMenu flips isPaused, freezes time and enables blur unless the level manager
 * reports sbShowing, and tweens the buttons right into place. A second call goes through Unpause,
 * which destroys the buttons and rebuilds them at their start positions for the next pause.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using CodeStage.AntiCheat.ObscuredTypes;

public class PauseController : MonoBehaviour{
    private SoundManager sndMan;
    private LevelManager lm;
    private ScoreboardManager scm;
    /// <summary>
    /// Public so PlayerController can read it and ignore shot input while the menu is open.
    /// </summary>
    public ObscuredBool isPaused;
    private GameObject rp, cs, sb, hb, nb;
    private Canvas canvas;
    private Camera cam;
    private BlurOptimized blur;
    private GameObject pBtn; //pause button game object
    private Image pIcon; //image component of pause button
    private Sprite muteIcon, unmuteIcon;
    private ObscuredBool devMode = false;

    // Use this for initialization
    void Start (){
        sndMan = FindObjectOfType<SoundManager>();
        lm = FindObjectOfType<LevelManager>();
        cam = FindObjectOfType<Camera>();
        blur = cam.GetComponent<BlurOptimized>();

        //get pause button and icon
        pBtn = GameObject.Find("Canvas/PauseButton");
        RectTransform pbRect = pBtn.GetComponent<RectTransform>();
        pbRect.sizeDelta = new Vector2(120.0f, 120.0f);
        pIcon = GameObject.Find("Canvas/PauseButton/pIcon").GetComponent<Image>();
        // Alpha 150/255, about 0.59, is the dimmed idle look; PauseMenu sets it fully opaque and
        // Unpause restores this value.
        pIcon.color = new Color(1.0f, 1.0f, 1.0f, 150.0f/255.0f);

        canvas = FindObjectOfType<Canvas>();
        isPaused = false;
        // Time.timeScale is global and outlives scene loads, so it is reset here in case a scene
        // was left while paused.
        Time.timeScale = 1f;
        muteIcon = Resources.Load<Sprite>("mute_icon");
        unmuteIcon = Resources.Load<Sprite>("unmute_icon");

        if(devMode){
            nb = (GameObject)Instantiate(Resources.Load("NextButton"));
            nb.transform.SetParent(canvas.transform, false);
            nb.transform.position = new Vector3(transform.position.x + 150, transform.position.y + 2, transform.position.z);
            nb.transform.rotation = transform.rotation;
        }

        MakeMenu();
        scm = FindObjectOfType<ScoreboardManager>();

    }

    public void PauseMenu(){
        if(!isPaused){
            if(lm.levelComplete){
                Destroy(sb);
            }
            pIcon.color = Color.white;
            sndMan.PlayClick();
            isPaused = true;

            // When the scoreboard is already showing, time and blur are left as they are, and
            // Unpause skips restoring them under the same check.
            if(!lm.sbShowing){
                blur.enabled = true;
                Time.timeScale = 0f;
            }

            // Each button moves 250 units right from where MakeMenu left it, so it ends at this
            // object's x; durations step from 0.3 to 0.6 s so they arrive one after another.
            // setIgnoreTimeScale keeps the tweens running while timeScale is 0.
            LeanTween.move(rp, new Vector3(rp.transform.position.x + 250, rp.transform.position.y, rp.transform.position.z), 0.3f).setEase(LeanTweenType.easeOutBack)
                .setIgnoreTimeScale(true);
            LeanTween.move(cs, new Vector3(cs.transform.position.x + 250, cs.transform.position.y, cs.transform.position.z), 0.4f).setEase(LeanTweenType.easeOutBack)
                .setIgnoreTimeScale(true);
            LeanTween.move(hb, new Vector3(hb.transform.position.x + 250, hb.transform.position.y, hb.transform.position.z), 0.5f).setEase(LeanTweenType.easeOutBack)
                .setIgnoreTimeScale(true);
            LeanTween.move(sb, new Vector3(sb.transform.position.x + 250, sb.transform.position.y, sb.transform.position.z), 0.6f).setEase(LeanTweenType.easeOutBack)
                .setIgnoreTimeScale(true);
                     
        }else{  
            sndMan.PlayClick();
            Unpause();
        }
    }

    public void Unpause(){
        if(!lm.levelComplete){
            scm.HideScoreboard();
        }           
        if(!lm.sbShowing){
            blur.enabled = false;
            Time.timeScale = 1f;
        }
        pIcon.color = new Color(1.0f, 1.0f, 1.0f, 150.0f/255.0f);

        // The buttons are destroyed and rebuilt rather than tweened back, so MakeMenu restores
        // their start positions for the next pause.
        Destroy(rp);
        Destroy(cs);
        Destroy(sb);
        Destroy(hb);
        isPaused = false;
        MakeMenu();
    }

    /// <summary>
    /// Swaps the sprite of the object named mIcon to match sndMan.isMuted, using the sprites loaded
    /// in Start.
    /// </summary>
    private void SetMuteIcon(){
        Image mIcon = GameObject.Find("mIcon").GetComponent<Image>();
        if(sndMan.isMuted){
            mIcon.sprite = muteIcon;
        }else{
            mIcon.sprite = unmuteIcon;
        }
    }

    private void MakeMenu(){
        // Buttons stack downward 150 units apart from this object's y (y-150 through y-600), each
        // at x-250 so the +250 tween in PauseMenu lands them at x.
        int verticalSpace = 150;
        rp = (GameObject)Instantiate(Resources.Load("ReplayButton"));
        rp.transform.SetParent(canvas.transform, false);
        rp.transform.position = new Vector3(transform.position.x - 250, transform.position.y - 1*verticalSpace, transform.position.z);
        rp.transform.rotation = transform.rotation;

        cs = (GameObject)Instantiate(Resources.Load("CourseSelect"));
        cs.transform.SetParent(canvas.transform, false);
        cs.transform.position = new Vector3(transform.position.x - 250, transform.position.y - 2*verticalSpace, transform.position.z);
        cs.transform.rotation = transform.rotation;

        hb = (GameObject)Instantiate(Resources.Load("HomeButton"));
        hb.transform.SetParent(canvas.transform, false);
        hb.transform.position = new Vector3(transform.position.x - 250, transform.position.y - 3*verticalSpace, transform.position.z);
        hb.transform.rotation = transform.rotation;

        sb = (GameObject)Instantiate(Resources.Load("ScoreboardButton"));
        sb.transform.SetParent(canvas.transform, false);
        sb.transform.position = new Vector3(transform.position.x - 250, transform.position.y - 4*verticalSpace, transform.position.z);
        sb.transform.rotation = transform.rotation;
    }
}
