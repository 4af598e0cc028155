// Stand-in for the blur image effect, a renderer (UnityStandardAssets.ImageEffects): only its
// enabled flag matters.
namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : UnityEngine.MonoBehaviour { }
}
