// Stand-in for UnityEngine.KeyCode (the engine does not run here).
namespace UnityEngine
{
    public enum KeyCode
    {
        None, A, D, W, S, Space, Mouse0,
    }
}
