// Stand-in for UnityEngine.SceneManagement.SceneManager (the engine does not run here): there are
// no scene files, so loading one only takes its frames; the host's placeholder objects stay.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation();
            EngineLoop.Loads.Add(operation);
            return operation;
        }
    }
}
