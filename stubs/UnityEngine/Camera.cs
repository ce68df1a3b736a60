// Stand-in for UnityEngine.Camera (the engine does not run here): no rendering.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
