// Stand-in for UnityEngine.Behaviour (the engine does not run here).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
