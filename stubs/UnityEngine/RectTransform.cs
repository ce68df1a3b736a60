// Stand-in for UnityEngine.RectTransform (the engine does not run here).
namespace UnityEngine
{
    public class RectTransform : Transform
    {
    }
}
