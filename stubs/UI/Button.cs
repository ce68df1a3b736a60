// Stand-in for UnityEngine.UI.Button (the engine does not run here); the host calls the handler a
// prefab would wire to it.
namespace UnityEngine.UI
{
    public class Button : Selectable
    {
    }
}
