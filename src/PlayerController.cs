using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Handles the drag-to-shoot input, out-of-bounds respawn, per-hole score saving, and splatter and
/// particle effects for one ball.
/// </summary>
public class PlayerController : MonoBehaviour {
    private GameObject splatter0, splatter1, splatter2, splatter3, splatter4, splatter5, splatter6, 
                       splatter7, splatter8, splatter9;
    private int prefabIndex;
    private ThemeManager tm;
    private LevelManager lm;
    private ScoreManager sm;
    private MySceneManager msm;
    private SoundManager sndMan;
    private PauseController pauCon;
    private Vector3 start = Vector3.zero, mousePos, mag, shot, result;
    private LineRenderer line;
    public Material targetMaterial, fadedMaterial;
    private Rigidbody2D myRigidBody;
    private float vel;
    private CircleCollider2D myCollider;
    public bool respawnable;       
    private GameObject debrisParticle, killParticle;
    private int splatCount, scoreInc;
    private Material trail;
    private List<GameObject> splatterPrefabList = new List<GameObject>();                
    private Color splashColor,  thisSplash;
    private float  minLen, moveSpeed, playerWidth, heightAllowance, screenRatio, widthOrtho;         

    // Use this for initialization
    void Start(){
        lm = FindObjectOfType<LevelManager>();
        tm = FindObjectOfType<ThemeManager>();
        sm = FindObjectOfType<ScoreManager>();
        msm = FindObjectOfType<MySceneManager>();
        sndMan = FindObjectOfType<SoundManager>();
        pauCon = FindObjectOfType<PauseController>(); 
        //math for allowable screen boundaries for ball
        screenRatio = (float)Screen.width / Screen.height;
        widthOrtho = Camera.main.orthographicSize * screenRatio; 
        playerWidth = 0.4f;   
        // The ball may go 300 units above the top edge before respawning, so high shots can come
        // back down, while the sides and bottom allow only playerWidth.
        heightAllowance = 300; 
        //Sets up visual components of ball
        GetComponent<SpriteRenderer>().sprite = tm.currentPattern;
        GetComponent<SpriteRenderer>().color = tm.currentBall;
        trail = GetComponent<TrailRenderer>().material;
        trail.SetColor("_Color", tm.currentTrail);
        debrisParticle = Resources.Load("DebrisParticle") as GameObject;
        ParticleSystem ps = debrisParticle.GetComponent<ParticleSystem>();
        // Resources.Load returns the prefab asset itself, so the colour set here carries into
        // every later Instantiate of it. The same applies to the splatter colours below.
        ps.startColor = tm.currentSplash;
        killParticle = Resources.Load("KillParticle") as GameObject;
        ParticleSystem ksp = killParticle.GetComponent<ParticleSystem>();
        ksp.startColor = tm.currentBall;
        //Retrieves splatters from resource folder to utilize for splashes
        splatter0 = Resources.Load("Splatters/Splatter0") as GameObject;
        splatter1 = Resources.Load("Splatters/Splatter1") as GameObject;
        splatter2 = Resources.Load("Splatters/Splatter2") as GameObject;
        splatter3 = Resources.Load("Splatters/Splatter3") as GameObject;
        splatter4 = Resources.Load("Splatters/Splatter4") as GameObject;
        splatter5 = Resources.Load("Splatters/Splatter5") as GameObject;
        splatter6 = Resources.Load("Splatters/Splatter6") as GameObject;
        splatter7 = Resources.Load("Splatters/Splatter7") as GameObject;
        splatter8 = Resources.Load("Splatters/Splatter8") as GameObject;
        splatter9 = Resources.Load("Splatters/Splatter9") as GameObject;
        //Sets color of ball splashes.
        splatter0.GetComponent<SpriteRenderer>().color = tm.currentSplash;
        splatter1.GetComponent<SpriteRenderer>().color = tm.currentSplash;
        splatter2.GetComponent<SpriteRenderer>().color = tm.currentSplash;
        splatter3.GetComponent<SpriteRenderer>().color = tm.currentSplash;
        splatter4.GetComponent<SpriteRenderer>().color = tm.currentSplash;
        splatter5.GetComponent<SpriteRenderer>().color = tm.currentSplash;
        splatter6.GetComponent<SpriteRenderer>().color = tm.currentSplash;
        splatter7.GetComponent<SpriteRenderer>().color = tm.currentSplash;
        splatter8.GetComponent<SpriteRenderer>().color = tm.currentSplash;
        splatter9.GetComponent<SpriteRenderer>().color = tm.currentSplash;
        splashColor = tm.currentSplash;
        //puts splatters in list and randomly picks one for splash later 
        splatterPrefabList.Add(splatter0);
        splatterPrefabList.Add(splatter1);
        splatterPrefabList.Add(splatter2);
        splatterPrefabList.Add(splatter3);
        splatterPrefabList.Add(splatter4);
        splatterPrefabList.Add(splatter5);
        splatterPrefabList.Add(splatter6);
        splatterPrefabList.Add(splatter7);
        splatterPrefabList.Add(splatter8);
        splatterPrefabList.Add(splatter9);
        // The splatter for the next hit is chosen ahead of time and picked again after each
        // splatter.
        prefabIndex = Random.Range(0, splatterPrefabList.Count);

        respawnable = false;
        myRigidBody = GetComponent<Rigidbody2D>();
        myRigidBody.mass = 0.4f;
        myRigidBody.drag = 0.75f;
        myRigidBody.angularDrag = 0.35f;
        myRigidBody.gravityScale = 2.2f;      

        transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
        // The integer Random.Range excludes 360, so the start angle is a whole degree from 0 to
        // 359.
        transform.rotation = Quaternion.Euler(0, 0, Random.Range(0, 360));
        thisSplash = splashColor;
        // Each splatter gets a random alpha between 0.4 and 1.0 on the theme's splash colour.
        thisSplash.a = Random.Range(0.4f, 1.0f); 

        moveSpeed = 55f;     
        minLen = 2f;      
        splatCount = 0;
        scoreInc = 1;          
    }


    void Update(){
      //Only allow controls if level not complete, not paused, and controllable
      if (!lm.levelComplete && !pauCon.isPaused && lm.controllable){
          //Respawns player if ball goes outside of the boundaries of allowable screen area
          if(myRigidBody.position.y > Camera.main.orthographicSize+heightAllowance || 
             myRigidBody.position.y < -(Camera.main.orthographicSize+playerWidth) || 
             myRigidBody.position.x > widthOrtho+playerWidth || 
             myRigidBody.position.x < -(widthOrtho+playerWidth)){

              // respawnable is set true only by an accepted shot, so leaving the bounds triggers
              // at most one respawn per shot.
              if(respawnable){
                  lm.RespawnPlayer();
                  respawnable = false;                   
              }
          }
          //Obtain mouse position (later converted to touch)
          mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);                      
          // z is fixed at -3 for both line ends so the line is drawn in front of the level.
          mousePos.z = -3;   
          //User starts to clicks mouse (starts to touch screen) and line does not exist at that position, create a new line
          if(Input.GetMouseButtonDown(0) && line == null){
              start = Camera.main.ScreenToWorldPoint(Input.mousePosition);
              start.z = -3;
              createLine();                      
          //User continues to hold the mouse button (continues to touch screen) and the line continues to drag
          }else if(Input.GetMouseButton(0) && line != null){  
              // shot points from the finger back to the press point, so dragging away aims the
              // other way, like a slingshot. For example, a press at (0,0) and a drag to (-1,-1.5)
              // gives shot (1,1.5) with magnitude 1.8, which is still under minLen 2.
              shot = start - mousePos;  
              line.SetPosition(0, start); 
              line.SetPosition(1, mousePos);                     
              //if the line reaches the specified length, change the material to signify that the line is acceptable in creating a "shot"
              if(shot.magnitude >= minLen){
                  line.material = targetMaterial;
              //line is not long enough, keep it faded 
              }else{
                  line.material = fadedMaterial; 
              }
              //Result is the force of the shot (not the angle, which is determined by the line
              result = shot*moveSpeed;        
          }else if(Input.GetMouseButtonUp(0) && line != null){  
              // The line is found by the name createLine gives it, so any other object named
              // "line" could be picked instead.
              Destroy(GameObject.Find("line"));//destroy the line visual when the mouse is lifted
              line = null;
              // A release shorter than minLen cancels the drag: no force, no score, no sound.
              if(shot.magnitude >= minLen){
                  // The velocity is cleared first so the shot doesn't add to the ball's current
                  // motion.
                  myRigidBody.velocity = Vector3.zero;
                  myRigidBody.AddForce(result, ForceMode2D.Force);
                  // For example, magnitude 3 gives a volume of 0.105. The volume reaches 1 only at
                  // magnitude 540.
                  float dVol = shot.magnitude/600f + 0.1f;
                  respawnable = true;
                  // Strokes are counted and saved only in game mode 1. Holes 1 to 9 each have
                  // their own key, and other hole numbers are not saved.
                  if(msm.gameMode == 1){
                    sm.score += scoreInc; 
                    if(sm.currentHole == 1) {
                        ObscuredPrefs.SetInt("score1Pref", sm.score);
                    } else if(sm.currentHole == 2) {
                        ObscuredPrefs.SetInt("score2Pref", sm.score);
                    } else if(sm.currentHole == 3) {
                        ObscuredPrefs.SetInt("score3Pref", sm.score);
                    } else if(sm.currentHole == 4) {
                        ObscuredPrefs.SetInt("score4Pref", sm.score);
                    } else if(sm.currentHole == 5) {
                        ObscuredPrefs.SetInt("score5Pref", sm.score);
                    } else if(sm.currentHole == 6) {
                        ObscuredPrefs.SetInt("score6Pref", sm.score);
                    } else if(sm.currentHole == 7) {
                        ObscuredPrefs.SetInt("score7Pref", sm.score);
                    } else if(sm.currentHole == 8) {
                        ObscuredPrefs.SetInt("score8Pref", sm.score);
                    } else if(sm.currentHole == 9) {
                        ObscuredPrefs.SetInt("score9Pref", sm.score);
                    }
                  }
                  sndMan.PlayJump(dVol);                                       
              }
          }
      }else{
          // When control is lost mid-drag, the line is removed right away, so a later release
          // without a line fires no shot.
          if(GameObject.Find("line") != null){//destroy line if a paused menu pops up when player is using line, do not wait for mouse button up                                                                                     
            Destroy(GameObject.Find("line"));
            line = null;
          }                             
      }
    }

    void OnCollisionEnter2D(Collision2D col){
        // Only the first contact point is used for effect placement and direction.
        ContactPoint2D cp = col.contacts[0];
        Vector2 hitPoint = new Vector2(cp.point.x, cp.point.y);

        //Only generate a debris visual effect when collided with the ground
        if(col.relativeVelocity.magnitude > 4 && col.gameObject.name.StartsWith("ground")){
            GameObject clone = Instantiate(debrisParticle, hitPoint, transform.rotation);
            Destroy(clone, 5.0f); 
        }
        //Only creates splatters when collided with two different objects. The ground only if the collision is significant enough
        //through relative velocity of the ball.
        if((col.relativeVelocity.magnitude > 12 && splatCount < 75 && col.gameObject.name.StartsWith("ground")) ||
          (splatCount < 75 && col.gameObject.name.StartsWith("spikes"))){

            //rotation of the splatter clone coresponding to the direction it should be sprayed based on where it
            //collides.
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, cp.normal);
            // The splatter size grows with impact speed. For example, a relative speed of 11 gives
            // half size, and 22 or more is capped at full size.
            float scalar = col.relativeVelocity.magnitude/22.0f;
            if(scalar > 1.0f){
                scalar = 1.0f;
            }
            //generate a splatter at the collision point with correct rotation
            GameObject clone = Instantiate(splatterPrefabList[prefabIndex], hitPoint, rot);
            clone.transform.localScale = new Vector2(scalar,scalar);
            clone.GetComponent<SpriteRenderer>().color = thisSplash;
            float spType = Random.Range(0.0f, 1.0f);
            if(spType >= 0.5f){
                clone.GetComponent<SpriteRenderer>().flipX = true;
            }else{
                clone.GetComponent<SpriteRenderer>().flipX = false;
            }
            prefabIndex = Random.Range(0, splatterPrefabList.Count);
            splatCount++;
            //Modify alpha of color by random amount to create interest and color vairations from the same
            //random splatter
            thisSplash = splashColor;
            thisSplash.a = Random.Range(0.4f, 1.0f); 
        }
        //If the player hits a hazard, reset
        if(col.gameObject.name.StartsWith("spikes")){
            GameObject kill = Instantiate(killParticle, hitPoint, transform.rotation);
            // The ball is deactivated before respawning. The rest of this handler still runs, so
            // the kill particle is still scheduled for removal.
            gameObject.SetActive(false);
            Destroy(kill, 5.0f); 
            // Once the level is complete, hitting spikes only hides the ball.
            if(!lm.levelComplete){
                lm.RespawnPlayer();  
            }
        }
    }

    void createLine(){
        // The name "line" is how Update finds and destroys this object.
        line = new GameObject("line").AddComponent<LineRenderer>();
        line.material = fadedMaterial;
        line.SetVertexCount(2);
        // The line tapers from 0.05 at the press point to 0.35 at the finger.
        line.SetWidth(0.05f, 0.35f);
        line.useWorldSpace = true;        
    }
}
