using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// This class instantiates restart buttons.
/// </summary>
public class RestartSetter : MonoBehaviour {
    //FIELDS

    /// <summary> Instance of RestartManager </summary>
    private RestartManager rm;
    
    /// <summary> Instance of MySceneManager </summary>
    private MySceneManager msm;
    
    /// <summary> GameObject instance for restart button prefab </summary>
    private GameObject rB;
   
    /// <summary> Instance of the Canvas </summary>
    private Canvas canvas;

    //METHODS

    /// <summary>
    /// This method grabs the needed instances and checks whether the player is in a game.
    /// </summary>
    private void Start()
    {
        //Grab the instances of RestartManager, MySceneManager and Canvas
        rm = FindObjectOfType<RestartManager>();
        // Both are looked up once; if either is absent the calls below throw.
        msm = FindObjectOfType<MySceneManager>();
        // The first Canvas found receives the instantiated button, so scenes with more than one
        // Canvas may parent it unpredictably.
        canvas = FindObjectOfType<Canvas>();
        CheckIfInGame();
    }
    /// <summary>
    /// This method checks if the current scene is a menu scene, in which case it launches a full restart button
    /// (except on the reward map, where RestartManager handles the button already), and updates the restart
    /// count in either case.
    /// </summary>
    public void CheckIfInGame()
    {
        Scene scene = SceneManager.GetActiveScene(); //Current scene
        string name = scene.name; //Scene name for convenience
        
        
        //This array holds the results after splitting up the map+hole number (e.g. "1-1").
        //The first element is the map number
        string[] numbers = name.Split('-');
        
        //If the scene isn't Courses
        if (name != "0-courses")
        {
            // Skipped on the courses scene only; every other scene, including game holes, calls
            // it.
            msm.GetSceneName();
        }


        //Is this the main menu scene?
        if (numbers[0] == "0")
        {
            //Is this not the reward map?
            if (name != "0-adverts")
            {
                //Instantiate the full restart button
                rB = (GameObject)Instantiate(Resources.Load("MainMenuButtons/RestartButton"));
                // Passing false keeps the prefab's own local layout instead of preserving its
                // world position under the new parent.
                rB.transform.SetParent(canvas.transform, false);
                // Renamed so RestartManager can find it by "RestartButton" instead of the
                // "(Clone)" suffix Unity adds.
                rB.name = "RestartButton";
            }
            
            rm.inGame = false; //Set the inGame bool to false
            // Must run before UpdateRestartCount, which reads currentGameAmount when showing the
            // display.
            rm.SetCurrentGameAmount(); //The current amount of games allowed may have changed
            rm.UpdateRestartCount(); //Update the restart count, further setting the 'RestartsLeft' display
        }
        //Otherwise the player is in a game
        else
        {
            rm.inGame = true; //Set the inGame bool to true
            rm.UpdateRestartCount(); //Update the restart count
        }
    }
}
