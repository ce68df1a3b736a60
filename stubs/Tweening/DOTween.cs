// Stand-in for DOTween (DG.Tweening), not the plug-in: runs the live tweens each engine frame.
using System.Collections.Generic;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tweener> _tweens = new List<Tweener>();

        internal static Tweener Add(Tweener tween) { _tweens.Add(tween); return tween; }
        internal static void KillAll() => _tweens.Clear();
        internal static void Update(float deltaTime)
        {
            foreach (var tween in _tweens.ToArray()) if (tween.Step(deltaTime)) _tweens.Remove(tween);
        }
    }
}
