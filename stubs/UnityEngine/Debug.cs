// Stand-in for UnityEngine.Debug (the engine does not run here): logs go to standard error.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => System.Console.Error.WriteLine(message);
    }
}
