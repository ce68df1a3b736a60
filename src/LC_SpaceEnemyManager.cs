/*
 * Spawns, moves and culls the space game's enemies each frame while a player exists. OnUpdate
 * reads the three spawn configs once per round and runs a spawn timer and a speed timer for each
 * kind. Enemies are created through _CreateEnemy and updated each frame. Touching the player
 * raises Game_Over, and far or finished enemies go back to the prefab pool through RemoveEnemy.
 * m_EnemyList is shared with the player's energy wave and with GetNearestEnemy, and CleanEnemy
 * empties it and resets configs and timers for the next round.
 */
using System.Collections.Generic;
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_SpaceEnemyManager
 * 功能说明：按配置刷新三种敌机，碰到玩家游戏结束
//-------------------------------------------*/
public class LC_SpaceEnemyManager
{
    private static LC_SpaceEnemyManager instance;
    public static LC_SpaceEnemyManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LC_SpaceEnemyManager();
            }
            return instance;
        }
    }

    public List<LC_SpaceEnemy> m_EnemyList = new List<LC_SpaceEnemy>();

    // Per kind: the config read at the start of a round, and its spawn and speed timers.
    private Space_Enemy_Config[] _Configs = null;

    /// <summary>
    /// Seconds since the last spawn of each kind, indexed like _Configs; the three slots match its
    /// three entries.
    /// </summary>
    private float[] _CountTime = new float[3];

    private float[] _SpeedTime = new float[3];

    public void OnUpdate(float _dt)
    {
        if (ClientAPP.Instance.m_kGamePlayer == null)
        {
            return;
        }
        // Null at the start of a round and again after CleanEnemy, so the configs are read anew
        // for each round.
        if (_Configs == null)
        {
            _Configs = new Space_Enemy_Config[] { SpaceConfig.SPACE_STRIAIGHT_ENEMY_CONFIG, SpaceConfig.SPACE_FOLLOW_ENEMY_CONFIG, SpaceConfig.SPACE_CURVE_ENEMY_CONFIG };
        }
        for (int i = 0; i < _Configs.Length; i++)
        {
            Space_Enemy_Config config = _Configs[i];
            _CountTime[i] += _dt;
            _SpeedTime[i] += _dt;
            // A period of zero or less turns this step off. The timer resets to 0 and drops any
            // overshoot: with a period of 2 and 0.75-second frames it fires at 2.25 and then
            // counts from 0.
            if (config.m_SpeedRefresh > 0f && _SpeedTime[i] >= config.m_SpeedRefresh)
            {
                _SpeedTime[i] = 0f;
                config.m_Speed += config.m_SpeedAdd;
            }
            if (config.m_CountRefresh > 0f && _CountTime[i] >= config.m_CountRefresh)
            {
                _CountTime[i] = 0f;
                for (int n = 0; n < config.m_RefreshCount; n++)
                {
                    // The array index is cast straight to EnemyType, so the order of _Configs has
                    // to follow the enum's order.
                    _CreateEnemy((LC_SpaceEnemy.EnemyType)i, config.m_Speed);
                }
            }
        }

        Vector3 playerPos = ClientAPP.Instance.m_kGamePlayer.transform.localPosition;
        foreach (var kEnemy in m_EnemyList.ToArray())
        {
            kEnemy.UpdateLogic(_dt);
            float distance = Vector3.Distance(kEnemy.transform.localPosition, playerPos);
            if (distance < SpaceConfig.SPACE_ENEMY_CHECK_RANGE)
            {
                UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_Over);
                // Returns at once, so enemies later in the list are not updated this frame.
                return;
            }
            // Distance is measured from the origin of the shared parent. With A = 100, an enemy
            // that spawned at radius 150 is dropped past 300. A curve enemy is also dropped once
            // its path index passes its last point.
            if (kEnemy.transform.localPosition.magnitude > SpaceConfig.SPACE_PLAYER_IN_OVAL_A * 3f || (kEnemy.m_EnemyType == LC_SpaceEnemy.EnemyType.Curve && kEnemy.m_PathIndex >= kEnemy.m_Path.Count))
            {
                RemoveEnemy(kEnemy);
            }
        }
    }

    // Straight and follow enemies come in from outside the oval; curve ones run one of the four paths.
    private void _CreateEnemy(LC_SpaceEnemy.EnemyType enemyType, float speed)
    {
        GameObject go = UT_PrefabPoolManager.Instance.Alloc(UT_PrefabPoolManager.PrefabType.PT_MODEL, "LC_SpaceEnemy") as GameObject;
        // Sharing the player's parent puts enemy and player local positions in one space, which
        // the distance checks rely on.
        go.transform.parent = ClientAPP.Instance.m_kGamePlayer.transform.parent;

        LC_SpaceEnemy kEnemy = go.GetComponent<LC_SpaceEnemy>();
        kEnemy.m_EnemyType = enemyType;
        kEnemy.m_Speed = speed;
        kEnemy.m_PathIndex = 0;
        if (enemyType == LC_SpaceEnemy.EnemyType.Curve)
        {
            List<Vector3>[] paths = { SpaceConfig.m_CurvePath1, SpaceConfig.m_CurvePath2, SpaceConfig.m_CurvePath3, SpaceConfig.m_CurvePath4 };
            // The int overload of Random.Range excludes its upper bound, so the index runs from 0
            // to 3.
            kEnemy.m_Path = paths[Random.Range(0, paths.Length)];
            // An empty path starts at the origin; since index 0 is not below Count 0, the first
            // update removes that enemy.
            go.transform.localPosition = kEnemy.m_Path.Count > 0 ? kEnemy.m_Path[0] : Vector3.zero;
        }
        else
        {
            float angle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
            // Spawns on a circle of radius 1.5 × A around the origin and heads for a random point
            // within ±A/2 by ±B/2 of it.
            go.transform.localPosition = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0f) * SpaceConfig.SPACE_PLAYER_IN_OVAL_A * 1.5f;
            Vector3 aim = new Vector3(Random.Range(-0.5f, 0.5f) * SpaceConfig.SPACE_PLAYER_IN_OVAL_A, Random.Range(-0.5f, 0.5f) * SpaceConfig.SPACE_PLAYER_IN_OVAL_B, 0f);
            kEnemy.m_Direction = (aim - go.transform.localPosition).normalized;
        }
        m_EnemyList.Add(kEnemy);
    }

    /// <summary>
    /// Linear search. An empty list gives null, and on a tie the earlier enemy wins because the
    /// test is strict.
    /// </summary>
    public LC_SpaceEnemy GetNearestEnemy(Vector3 localPos)
    {
        LC_SpaceEnemy nearEnemy = null;
        float distance = float.MaxValue;
        foreach (var kEnemy in m_EnemyList)
        {
            float tempDis = Vector3.Distance(kEnemy.transform.localPosition, localPos);
            if (tempDis < distance)
            {
                distance = tempDis;
                nearEnemy = kEnemy;
            }
        }
        return nearEnemy;
    }

    public void RemoveEnemy(LC_SpaceEnemy kEnemy)
    {
        m_EnemyList.Remove(kEnemy);
        UT_PrefabPoolManager.Instance.Dealloc(UT_PrefabPoolManager.PrefabType.PT_MODEL, kEnemy.gameObject, true);
    }

    public void CleanEnemy()
    {
        foreach (var kEnemy in m_EnemyList.ToArray())
        {
            RemoveEnemy(kEnemy);
        }
        _Configs = null;
        _CountTime = new float[3];
        _SpeedTime = new float[3];
    }
}
