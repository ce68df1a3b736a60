// The host's part of the engine: the blank placeholder scene objects that the game finds by name.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Creates the named placeholder objects the game looks up: three scaled planets under PlanetNodes,
/// a SpaceNode holding PlayRoot and an inactive FlagOvalImage, a UICamera, PeasRoot and four paths
/// of points. Start resets the engine loop and builds this scene before adding ClientAPP, so the
/// objects exist when the game's states search for them, as the Peas state does for PeasRoot.
/// </summary>
public static class HostScene
{
    public static void Build()
    {
        var planets = new GameObject("PlanetNodes").transform;
        Add("Planet1", planets, new Vector3(0, -4, 0), 6f);
        Add("Planet2", planets, new Vector3(9, -3, 0), 4f);
        Add("Planet3", planets, new Vector3(-8, 4, 0), 3f);

        var spaceNode = new GameObject("SpaceNode", typeof(RectTransform)).transform;
        new GameObject("PlayRoot", typeof(RectTransform)).transform.SetParent(spaceNode);
        var flag = new GameObject("FlagOvalImage", typeof(Image));
        flag.transform.SetParent(spaceNode);
        flag.SetActive(false);
        new GameObject("UICamera", typeof(Camera));
        new GameObject("PeasRoot", typeof(RectTransform));
        // Each row is flattened x, y pairs: Path1 and Path2 get four points, Path3 and Path4
        // three.
        float[][] paths =
        {
            new float[] { -640, 300, -200, 0, 200, -200, 640, -300 },
            new float[] { 640, 300, 200, 0, -200, -200, -640, -300 },
            new float[] { -640, -300, 0, 250, 640, -300 },
            new float[] { 640, 300, 0, -250, -640, 300 },
        };
        for (int i = 0; i < paths.Length; i++)
        {
            var path = new GameObject("Path" + (i + 1)).transform;
            // p steps by two, so the pair at p and p+1 becomes Point{p/2}: p = 2 in the first row
            // puts Point1 at (-200, 0).
            for (int p = 0; p < paths[i].Length; p += 2) Add("Point" + p / 2, path, new Vector3(paths[i][p], paths[i][p + 1], 0), 1f);
        }
    }

    private static void Add(string name, Transform parent, Vector3 localPosition, float scale)
    {
        var t = new GameObject(name).transform;
        t.SetParent(parent);
        t.localPosition = localPosition;
        t.localScale = Vector3.one * scale;
    }

    /// <summary>A fresh start: the scene, then ClientAPP on its own object, as the engine starts the app.</summary>
    public static ClientAPP Start()
    {
        EngineLoop.Reset();
        Build();
        return new GameObject("ClientAPP").AddComponent<ClientAPP>();
    }
}
