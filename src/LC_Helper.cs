/*
 * Static helpers shared by several game modes. Each method stands alone and keeps no state, and
 * the node lookups treat a null list as empty instead of failing.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_Helper
 * 功能说明：通用方法
//-------------------------------------------*/
public class LC_Helper
{
    // The camera follows whichever player the current state created.
    public static void SetCurrentCamerControll()
    {
        // A null player clears the camera target.
        ClientAPP.Instance.m_MainCamera.m_Target = ClientAPP.Instance.m_kGamePlayer == null ? null : ClientAPP.Instance.m_kGamePlayer.transform;
    }

    public static void ChangeOrientation(ScreenOrientation orientation)
    {
        Screen.orientation = orientation;
    }

    public static void CleanNode(Transform node)
    {
        for (int i = node.childCount - 1; i >= 0; i--)
        {
            GameObject.Destroy(node.GetChild(i).gameObject);
        }
    }

    public static void SetActive(GameObject go, bool active)
    {
        // Skips null objects, and calls SetActive only when the state would actually change.
        if (go != null && go.activeSelf != active)
        {
            go.SetActive(active);
        }
    }

    // "speed-count-1-speedRefresh-speedAdd"; curve enemies leave out the last two.
    public static Space_Enemy_Config GetSpaceEnemyConfig(string config)
    {
        // A null string parses like an empty one. Pieces that are missing or fail to parse leave
        // 0, and pieces past the fifth are ignored. Since '-' is the separator, a negative number
        // can't be written. For example, "2.5-10-1" gives speed 2.5, count refresh 10, refresh
        // count 1, and 0 for the last two.
        string[] values = (config ?? string.Empty).Split('-');
        Space_Enemy_Config enemyConfig = new Space_Enemy_Config();
        float[] numbers = new float[5];
        for (int i = 0; i < values.Length && i < numbers.Length; i++)
        {
            // Invariant culture makes '.' the decimal point whatever the device locale is.
            float.TryParse(values[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]);
        }
        enemyConfig.m_Speed = numbers[0];
        enemyConfig.m_CountRefresh = numbers[1];
        // The cast truncates, so 1.9 becomes 1.
        enemyConfig.m_RefreshCount = (int)numbers[2];
        enemyConfig.m_SpeedRefresh = numbers[3];
        enemyConfig.m_SpeedAdd = numbers[4];
        return enemyConfig;
    }

    public static PeasPlayNode GetPeasPlayNodeByXY(int x, int y, List<PeasPlayNode> allPlayNodes)
    {
        if (allPlayNodes == null)
        {
            return null;
        }
        // Returns the first node with these coordinates, or null if there is none.
        return allPlayNodes.Find(node => node.m_X == x && node.m_Y == y);
    }

    // The node whose cell holds the position: the nearest centre.
    public static PeasPlayNode GetPeasPlayNodeByPosition(List<PeasPlayNode> allPlayNodes, Vector3 localPos)
    {
        PeasPlayNode nearNode = null;
        float distance = float.MaxValue;
        foreach (var node in allPlayNodes ?? new List<PeasPlayNode>())
        {
            // Distance uses x and y only. On a tie the earlier node wins because the test is
            // strict, and an empty or null list gives null.
            float tempDis = Vector2.Distance(node.m_Position, localPos);
            if (tempDis < distance)
            {
                distance = tempDis;
                nearNode = node;
            }
        }
        return nearNode;
    }

    public static List<PeasPlayNode> GetPeasPlayNodesByType(PeasNodeType nodeType, List<PeasPlayNode> allPlayNodes)
    {
        if (allPlayNodes == null)
        {
            // Never returns null, so callers can iterate the result directly.
            return new List<PeasPlayNode>();
        }
        return allPlayNodes.FindAll(node => node.m_NodeType == nodeType);
    }

    public static bool GetRRTure(float probability)
    {
        // Random.value lies in 0..1, so a probability of 0 or below never passes and one above 1
        // always passes.
        return Random.value < probability;
    }

    public static string Serialize(object data)
    {
        return SimpleJson.Json.Serialize(data);
    }

    // Null when the text is not JSON of that type.
    public static T Desrialize<T>(T data, string text) where T : class
    {
        try
        {
            return SimpleJson.Json.Deserialize<T>(text);
        }
        catch (System.Text.Json.JsonException)
        {
            return null;
        }
    }
}
