// Stand-in for UnityEngine.RectTransformUtility (the engine does not run here): the UI camera looks
// at the world origin from the middle of the screen, one unit a pixel.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            var world = new Vector3(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f, 0f);
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }
}
