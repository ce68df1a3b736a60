// Stand-in for UnityEngine.UI.Toggle (the engine does not run here).
namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public bool isOn;
    }
}
