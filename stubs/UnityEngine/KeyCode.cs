// Stand-in for UnityEngine.KeyCode (the engine does not run here).
namespace UnityEngine
{
    public enum KeyCode
    {
        None, A, D, Space, Mouse0,
    }
}
