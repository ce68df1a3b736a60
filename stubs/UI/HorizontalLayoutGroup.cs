// Stand-in for UnityEngine.UI.HorizontalLayoutGroup (the engine does not run here): no layout.
namespace UnityEngine.UI
{
    public class HorizontalLayoutGroup : MonoBehaviour
    {
    }
}
