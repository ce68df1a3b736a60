/*
 * Space mode settings live in a named, serializable SpaceConfigSaveData record.
 * SpaceConfig.InitConfig fetches one by key through GameConfig.GetConfigData and stores it in the
 * shared static m_CurrentConfig. Its static getters read from that record, or return fixed
 * fallbacks while it is null. Enemy settings are kept as strings and turned into
 * Space_Enemy_Config objects by LC_Helper.GetSpaceEnemyConfig on each read.
 */
using SimpleJson;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// The field initializers give a fresh record its defaults, and the copying constructor overwrites
/// all of them.
/// </summary>
[System.Serializable]
public class SpaceConfigSaveData
{
    /// <summary>
    /// Empty until set; the copying constructor takes the key from its argument, not from the
    /// source record.
    /// </summary>
    public string m_Key = string.Empty;
    public string m_Name = "默认配置";

    public float SPACE_PLAYER_IN_OVAL_A = 300;
    public float SPACE_PLAYER_IN_OVAL_B = 200;
    public float SPACE_PLAYER_MOVE_SPEED = 300f;
    public float SPACE_PLAYER_ROTATE_SPEED = 50f;
    public float SPACE_PLAYER_SHOOT_DISTANCE = 0.2f;
    public float SPACE_BULLET_MOVE_SPEED = 500f;
    public float SPACE_BULLET_ROTATE_SPEED = 100f;
    public float SPACE_BULLET_CHECK_RANGE = 60f;
    public float SPACE_ENEMY_CHECK_RANGE = 60f;
    public float SPACE_ENERGY_WAVE_SPEED = 1.7f;
    public float SPACE_PLAYER_ENERGY_CD = 20f;

    /// <summary>
    /// Enemy settings in string form, empty by default; SpaceConfig passes them to
    /// LC_Helper.GetSpaceEnemyConfig.
    /// </summary>
    public string SPACE_STRIAIGHT_ENEMY_CONFIG = string.Empty;
    public string SPACE_FOLLOW_ENEMY_CONFIG = string.Empty;
    public string SPACE_CURVE_ENEMY_CONFIG = string.Empty;

    public SpaceConfigSaveData() { }

    /// <summary>
    /// Builds a copy of _config under a new key and name. A null _config throws
    /// NullReferenceException at the first field read, after the key and name are already set.
    /// </summary>
    public SpaceConfigSaveData(string _key, string _name, SpaceConfigSaveData _config)
    {
        m_Key = _key;
        m_Name = _name;

        SPACE_PLAYER_IN_OVAL_A = _config.SPACE_PLAYER_IN_OVAL_A;
        SPACE_PLAYER_IN_OVAL_B = _config.SPACE_PLAYER_IN_OVAL_B;
        SPACE_PLAYER_MOVE_SPEED = _config.SPACE_PLAYER_MOVE_SPEED;
        SPACE_PLAYER_ROTATE_SPEED = _config.SPACE_PLAYER_ROTATE_SPEED;
        SPACE_PLAYER_SHOOT_DISTANCE = _config.SPACE_PLAYER_SHOOT_DISTANCE;
        SPACE_BULLET_MOVE_SPEED = _config.SPACE_BULLET_MOVE_SPEED;
        SPACE_BULLET_ROTATE_SPEED = _config.SPACE_BULLET_ROTATE_SPEED;
        SPACE_BULLET_CHECK_RANGE = _config.SPACE_BULLET_CHECK_RANGE;
        SPACE_ENEMY_CHECK_RANGE = _config.SPACE_ENEMY_CHECK_RANGE;
        SPACE_ENERGY_WAVE_SPEED = _config.SPACE_ENERGY_WAVE_SPEED;
        SPACE_PLAYER_ENERGY_CD = _config.SPACE_PLAYER_ENERGY_CD;

        SPACE_STRIAIGHT_ENEMY_CONFIG = _config.SPACE_STRIAIGHT_ENEMY_CONFIG;
        SPACE_FOLLOW_ENEMY_CONFIG = _config.SPACE_FOLLOW_ENEMY_CONFIG;
        SPACE_CURVE_ENEMY_CONFIG = _config.SPACE_CURVE_ENEMY_CONFIG;
    }
}

public class SpaceConfig
{
    /// <summary>
    /// Replaces the active record. Until this runs, or if the lookup yields null, every getter
    /// below returns its fallback.
    /// </summary>
    public static void InitConfig(string _keyName)
    {
        m_CurrentConfig = GameConfig.GetConfigData(_keyName);
    }
    /// <summary>
    /// Each float getter falls back to 300 when no record is loaded, whatever the record default
    /// is. For example, SHOOT_DISTANCE is 0.2 in a new SpaceConfigSaveData but reads 300 here, and
    /// OVAL_B is 200 there but 300 here.
    /// </summary>
    public static float SPACE_PLAYER_IN_OVAL_A { get { return m_CurrentConfig == null ? 300 : m_CurrentConfig.SPACE_PLAYER_IN_OVAL_A; } }
    public static float SPACE_PLAYER_IN_OVAL_B { get { return m_CurrentConfig == null ? 300 : m_CurrentConfig.SPACE_PLAYER_IN_OVAL_B; } }
    public static float SPACE_PLAYER_MOVE_SPEED { get { return m_CurrentConfig == null ? 300 : m_CurrentConfig.SPACE_PLAYER_MOVE_SPEED; } }
    public static float SPACE_PLAYER_ROTATE_SPEED { get { return m_CurrentConfig == null ? 300 : m_CurrentConfig.SPACE_PLAYER_ROTATE_SPEED; } }
    public static float SPACE_PLAYER_SHOOT_DISTANCE { get { return m_CurrentConfig == null ? 300 : m_CurrentConfig.SPACE_PLAYER_SHOOT_DISTANCE; } }
    public static float SPACE_BULLET_MOVE_SPEED { get { return m_CurrentConfig == null ? 300 : m_CurrentConfig.SPACE_BULLET_MOVE_SPEED; } }
    public static float SPACE_BULLET_ROTATE_SPEED { get { return m_CurrentConfig == null ? 300 : m_CurrentConfig.SPACE_BULLET_ROTATE_SPEED; } }
    public static float SPACE_BULLET_CHECK_RANGE { get { return m_CurrentConfig == null ? 300 : m_CurrentConfig.SPACE_BULLET_CHECK_RANGE; } }
    public static float SPACE_ENEMY_CHECK_RANGE { get { return m_CurrentConfig == null ? 300 : m_CurrentConfig.SPACE_ENEMY_CHECK_RANGE; } }
    public static float SPACE_ENERGY_WAVE_SPEED { get { return m_CurrentConfig == null ? 300 : m_CurrentConfig.SPACE_ENERGY_WAVE_SPEED; } }
    public static float SPACE_PLAYER_ENERGY_CD { get { return m_CurrentConfig == null ? 300 : m_CurrentConfig.SPACE_PLAYER_ENERGY_CD; } }

    /// <summary>
    /// With a record loaded, the string goes to LC_Helper.GetSpaceEnemyConfig on every read, so
    /// keep the result rather than reading it repeatedly. With no record loaded, the result is
    /// null.
    /// </summary>
    public static Space_Enemy_Config SPACE_STRIAIGHT_ENEMY_CONFIG { get { return m_CurrentConfig == null ? null : LC_Helper.GetSpaceEnemyConfig(m_CurrentConfig.SPACE_STRIAIGHT_ENEMY_CONFIG); } }
    public static Space_Enemy_Config SPACE_FOLLOW_ENEMY_CONFIG { get { return m_CurrentConfig == null ? null : LC_Helper.GetSpaceEnemyConfig(m_CurrentConfig.SPACE_FOLLOW_ENEMY_CONFIG); } }
    public static Space_Enemy_Config SPACE_CURVE_ENEMY_CONFIG { get { return m_CurrentConfig == null ? null : LC_Helper.GetSpaceEnemyConfig(m_CurrentConfig.SPACE_CURVE_ENEMY_CONFIG); } }
    public static bool m_IsReadXML = false;
    /// <summary>
    /// Public and static, so all space mode code shares one active record; setting it to null
    /// restores the fallbacks.
    /// </summary>
    public static SpaceConfigSaveData m_CurrentConfig = null;

    /// <summary>
    /// Static lists that start empty and are not filled here; every user shares the same instances.
    /// </summary>
    public static List<Vector3> m_CurvePath1 = new List<Vector3>();
    public static List<Vector3> m_CurvePath2 = new List<Vector3>();
    public static List<Vector3> m_CurvePath3 = new List<Vector3>();
    public static List<Vector3> m_CurvePath4 = new List<Vector3>();

}

/// <summary>
/// Plain holder for one enemy type's settings; unset fields stay 0.
/// </summary>
public class Space_Enemy_Config
{
    public float m_Speed;
    public float m_CountRefresh;
    public int m_RefreshCount;
    public float m_SpeedRefresh;
    public float m_SpeedAdd;
}
