// Stand-in for UnityEngine.UI.Graphic (the engine does not run here): a colour, nothing drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
