// Stand-in for UnityEngine.SerializeField (the engine does not run here).
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }
}
