// Stand-in for UnityEngine.UI.Selectable (the engine does not run here).
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }
}
