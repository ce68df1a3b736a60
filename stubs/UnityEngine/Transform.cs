// Stand-in for UnityEngine.Transform (the engine does not run here): a parent-child tree with local
// position, scale and a rotation about z, which is all a 2D game turns by.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;
        public Vector3 localPosition = Vector3.zero;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles = Vector3.zero;

        public Transform parent { get => _parent; set => SetParent(value); }
        public int childCount => _children.Count;
        public Transform GetChild(int index) => _children[index];
        /// <summary>
        /// Unity's Find also takes a slash-separated path; here only a direct child's exact name
        /// matches.
        /// </summary>
        public Transform Find(string name) => _children.Find(c => c.name == name);

        /// <summary>
        /// Unlike Unity, where SetParent and the parent setter keep the world position by default,
        /// this stub keeps localPosition, so the world position shifts with the new parent.
        /// </summary>
        public void SetParent(Transform p)
        {
            _parent?._children.Remove(this);
            _parent = p;
            p?._children.Add(this);
        }
        public void SetAsFirstSibling()
        {
            if (_parent == null) return;
            _parent._children.Remove(this);
            _parent._children.Insert(0, this);
        }

        private float angle => localEulerAngles.z + (_parent == null ? 0f : _parent.angle);
        public Vector3 lossyScale
        {
            get
            {
                if (_parent == null) return localScale;
                var s = _parent.lossyScale;
                return new Vector3(localScale.x * s.x, localScale.y * s.y, localScale.z * s.z);
            }
        }

        private static Vector3 Rotate(Vector3 v, float degrees)
        {
            float r = degrees * Mathf.Deg2Rad, c = Mathf.Cos(r), s = Mathf.Sin(r);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            var s = lossyScale;
            return position + Rotate(new Vector3(p.x * s.x, p.y * s.y, p.z * s.z), angle);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale;
            var v = Rotate(p - position, -angle);
            return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
        }

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }
        public Vector3 up
        {
            get => Rotate(Vector3.up, angle);
            set => localEulerAngles = new Vector3(0, 0, Mathf.Atan2(-value.x, value.y) * Mathf.Rad2Deg - (_parent == null ? 0f : _parent.angle));
        }
        public Vector3 right => Rotate(Vector3.right, angle);
    }
}
