// Stand-in for UnityEngine.ScreenOrientation (the engine does not run here).
namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Portrait,
        LandscapeLeft,
    }
}
