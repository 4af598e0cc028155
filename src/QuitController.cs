/*
 * Toggles a single confirm-quit button that slides in beside the quit icon. MakeQuitMenu spawns
 * the YesQuit prefab 250 units left of and 175 below this object. The first QuitMenu call
 * brightens the icon and tweens the button 250 right, and the second destroys it and builds a
 * fresh one at the start spot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class QuitController : MonoBehaviour{
    private SoundManager sndMan;
    private GameObject yq;
    private bool isPressed;
    private GameObject qBtn; //quit button game object
    private Image qIcon; //image component of quit button
    private Canvas canvas;
    // Use this for initialization
    void Start (){
        isPressed = false;
        sndMan = FindObjectOfType<SoundManager>();
        //get quit button and icon
        qBtn = GameObject.Find("Canvas/QuitButton");
        RectTransform qbRect = qBtn.GetComponent<RectTransform>();
        qbRect.sizeDelta = new Vector2(120.0f, 120.0f);
        qIcon = GameObject.Find("Canvas/QuitButton/qIcon").GetComponent<Image>();
        // Alpha 100/255, about 0.39, is the idle look; QuitMenu sets full white while the button
        // is out and restores this value when it is hidden.
        qIcon.color = new Color(1.0f, 1.0f, 1.0f, 100.0f/255.0f);

        canvas = FindObjectOfType<Canvas>();
        MakeQuitMenu();   
    }

    public void QuitMenu(){
        if(!isPressed){    
            qIcon.color = Color.white;   
            sndMan.PlayClick();    
            isPressed = true; 
            // Ignoring time scale lets the slide run even while the game is paused at timeScale 0.
            LeanTween.move(yq, new Vector3(yq.transform.position.x + 250, yq.transform.position.y, yq.transform.position.z), 0.4f).setEase(LeanTweenType.easeOutBack)
                                        .setIgnoreTimeScale(true);            
        }else{
            sndMan.PlayClick();
            isPressed = false;
            qIcon.color = new Color(1.0f, 1.0f, 1.0f, 100.0f/255.0f);
            Destroy(yq);
            MakeQuitMenu();
        }
    }

    private void MakeQuitMenu(){       
        yq = (GameObject)Instantiate(Resources.Load("YesQuit"));
        yq.transform.SetParent(canvas.transform, false);
        yq.transform.position = new Vector3(transform.position.x - 250, transform.position.y - 175, transform.position.z);
        yq.transform.rotation = transform.rotation;                
    }
}
