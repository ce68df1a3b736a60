// Stand-in only, no Unity counterpart: the engine's frame loop that the host program drives. Each
// Frame starts new scripts, calls Update on the active ones, runs tweens, loads and timed Destroys.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<AsyncOperation> Loads = new List<AsyncOperation>();
        private static readonly List<(Object obj, float at)> _destroys = new List<(Object, float)>();

        internal static void Register(GameObject go) => Objects.Add(go);
        internal static void Unregister(GameObject go) => Objects.Remove(go);
        internal static void DestroyLater(Object obj, float t) => _destroys.Add((obj, Time.time + t));

        public static void Frame(float deltaTime)
        {
            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var go in Objects.ToArray())
            {
                foreach (var c in go._components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || !mb.enabled || mb._destroyed || !go.activeInHierarchy) continue;
                    if (!mb._started) { mb._started = true; mb.Call("Start"); }
                    if (!mb._destroyed) mb.Call("Update");
                }
            }
            DG.Tweening.DOTween.Update(Time.deltaTime);
            foreach (var load in Loads) load._frames++;
            Loads.RemoveAll(l => l.isDone);
            foreach (var d in _destroys.ToArray())
            {
                if (d.at > Time.time) continue;
                _destroys.Remove(d);
                Object.Destroy(d.obj);
            }
            Input.EndFrame();
        }

        /// <summary>Destroys every object and clears time, input and pending work, as a fresh start of the program.</summary>
        public static void Reset()
        {
            foreach (var go in Objects.ToArray()) if (go.transform.parent == null) go.DestroyNow();
            Objects.Clear();
            Loads.Clear();
            _destroys.Clear();
            DG.Tweening.DOTween.KillAll();
            Input.Clear();
            Time.time = 0f;
            Time.timeScale = 1f;
        }
    }
}
