// Stand-in for the engine's UnityEngine.SceneManagement namespace: only the member that the scripts call.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The load takes effect at the end of the frame, as in the engine.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneToLoad = sceneBuildIndex;
        }
    }
}
