// Stand-in for DG.Tweening.Tweener, not the plug-in: moves a value from where it is at its start to
// the end value over the duration, after a delay, with an ease; it stops when its target is destroyed.
using System;

namespace DG.Tweening
{
    public class Tweener
    {
        private readonly UnityEngine.Object _target;
        private readonly Func<float> _get;
        private readonly Action<float> _set;
        private readonly float _end, _duration;
        private float _start, _elapsed, _delay;
        private bool _begun;
        private Ease _ease = Ease.Linear;

        internal Tweener(UnityEngine.Object target, Func<float> get, Action<float> set, float end, float duration)
        {
            _target = target; _get = get; _set = set; _end = end; _duration = duration;
        }

        public Tweener SetEase(Ease ease) { _ease = ease; return this; }
        public Tweener SetDelay(float delay) { _delay = delay; return this; }

        private float Eased(float t)
        {
            if (_ease != Ease.OutBack) return t;
            const float c1 = 1.70158f, c3 = c1 + 1f;
            float u = t - 1f;
            return 1f + c3 * u * u * u + c1 * u * u;
        }

        internal bool Step(float deltaTime)
        {
            if (_target == null) return true;
            _elapsed += deltaTime;
            if (_elapsed < _delay) return false;
            if (!_begun) { _begun = true; _start = _get(); }
            float t = _duration <= 0f ? 1f : UnityEngine.Mathf.Clamp01((_elapsed - _delay) / _duration);
            _set(_start + (_end - _start) * Eased(t));
            return t >= 1f;
        }
    }
}
