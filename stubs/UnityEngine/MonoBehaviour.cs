// Stand-in for UnityEngine.MonoBehaviour (the engine does not run here): EngineLoop calls the
// script's own Awake, Start, Update and OnDestroy, found by name as the engine finds them.
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool _started;
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal void Call(string method) => GetType().GetMethod(method, Flags, null, System.Type.EmptyTypes, null)?.Invoke(this, null);
        internal void CallAwake() => Call("Awake");
        internal void CallOnDestroy() => Call("OnDestroy");
    }
}
