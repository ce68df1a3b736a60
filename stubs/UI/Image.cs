// Stand-in for UnityEngine.UI.Image (the engine does not run here): a blank image.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
    }
}
