// Stand-in for UnityEngine.Component (the engine does not run here).
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;
        public GameObject gameObject => _gameObject;
        public Transform transform => _gameObject.transform;
        public override string name { get => _gameObject.name; set => _gameObject.name = value; }
        public T GetComponent<T>() where T : class => _gameObject.GetComponent<T>();

        internal override void DestroyNow()
        {
            if (_destroyed) return;
            _destroyed = true;
            if (this is MonoBehaviour mb) mb.CallOnDestroy();
            _gameObject._components.Remove(this);
        }
    }
}
