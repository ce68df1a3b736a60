// Stand-in for UnityEngine.UI.InputField (the engine does not run here): the host types its text.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public string text = string.Empty;
    }
}
