// Stand-in for UnityEngine.AsyncOperation (the engine does not run here): a load that EngineLoop
// advances a tenth each frame.
namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int _frames;
        public float progress => Mathf.Min(1f, _frames / 10f);
        public bool isDone => progress >= 1f;
    }
}
