// Stand-in for UnityEngine.Events.UnityEvent<T> (the engine does not run here).
using System;

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        private Action<T> _listeners;
        public void AddListener(Action<T> call) { _listeners -= call; _listeners += call; }
        public void Invoke(T value) => _listeners?.Invoke(value);
    }
}
