// Stand-in for UnityEngine.Resources (the engine does not run here): there is no art, so each path
// gives a blank placeholder prefab, built once by Prefabs.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> _loaded = new Dictionary<string, GameObject>();

        public static Object Load(string path)
        {
            if (!_loaded.TryGetValue(path, out var prefab)) _loaded[path] = prefab = Prefabs.Build(path);
            return prefab;
        }
    }
}
