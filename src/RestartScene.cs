using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Attach to a UI button; reloading by name picks up the scene freshly, re-running every Start in
/// it.
/// </summary>
public class RestartScene : MonoBehaviour {
	
	/// <summary>
    /// This method reloads the currently active scene.
    /// </summary>
    public void Restart()
    {
        // Reloads by name, so the active scene must be in the build settings.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
