// Stand-in for UnityEngine.GUIUtility (the engine does not run here): the clipboard is a string.
namespace UnityEngine
{
    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = string.Empty;
    }
}
