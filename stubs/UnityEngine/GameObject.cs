// Stand-in for UnityEngine.GameObject (the engine does not run here): components, activity, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _isAsset;
        private bool _active = true;
        public Transform transform { get; private set; }

        public GameObject(string name = "GameObject", params Type[] components) : this(name, false, components) { }

        internal GameObject(string name, bool isAsset, params Type[] components)
        {
            this.name = name;
            _isAsset = isAsset;
            transform = (Transform)AddComponent(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
            foreach (var type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
            }
            if (!isAsset) EngineLoop.Register(this);
        }

        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { _active = value; }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in _components) if (c is T t && !c._destroyed) return t;
            return null;
        }
        public Component GetComponent(Type type) => _components.Find(c => type.IsInstanceOfType(c) && !c._destroyed);
        public T[] GetComponentsInChildren<T>() where T : class
        {
            var found = new List<T>();
            foreach (var c in _components) if (c is T t && !c._destroyed) found.Add(t);
            for (int i = 0; i < transform.childCount; i++) found.AddRange(transform.GetChild(i).gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c._gameObject = this;
            _components.Add(c);
            if (!_isAsset && c is MonoBehaviour mb) mb.CallAwake();
            return c;
        }

        public static GameObject Find(string name)
        {
            foreach (var go in EngineLoop.Objects) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal override void DestroyNow()
        {
            if (_destroyed) return;
            _destroyed = true;
            while (transform.childCount > 0) transform.GetChild(0).gameObject.DestroyNow();
            transform.SetParent(null);
            foreach (var c in _components.ToArray()) c.DestroyNow();
            EngineLoop.Unregister(this);
        }
    }
}
