/*
 * Keeps settings in PlayerPrefs: a dictionary of SpaceConfigSaveData profiles serialized under one
 * key, the chosen profile's key, both volumes and the vibrate flag. Each read of m_SpaceConfigList
 * deserializes a new dictionary, so AddConfig and DeleteConfig load, change and write the whole
 * list back, and edits to a dictionary obtained elsewhere are not stored.
 */
using System.Collections.Generic;
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：GameConfig
 * 功能说明：太空戎机配置与声音设置，存于PlayerPrefs
//-------------------------------------------*/
public class GameConfig
{
    private static string SPACE_CONFIG_LIST_KEY = "SPACE_CONFIG_LIST_KEY";
    private static string SPACE_CURRENT_CONFIG_KEY = "SPACE_CURRENT_CONFIG_KEY";
    private static string AUDIO_VOLUME_KEY = "AUDIO_VOLUME_KEY";
    private static string BGM_VOLUME_KEY = "BGM_VOLUME_KEY";
    private static string VIBRATE_ON_KEY = "VIBRATE_ON_KEY";

    public static string Default_Config_Key = "Default";

    // Every profile by key, read from PlayerPrefs; the default profile is always there.
    public static Dictionary<string, SpaceConfigSaveData> m_SpaceConfigList
    {
        get
        {
            Dictionary<string, SpaceConfigSaveData> list = null;
            string saved = PlayerPrefs.GetString(SPACE_CONFIG_LIST_KEY, string.Empty);
            if (!string.IsNullOrEmpty(saved))
            {
                list = LC_Helper.Desrialize(list, saved);
            }
            // Empty saved text, or text that yields null, gives an empty dictionary.
            if (list == null)
            {
                list = new Dictionary<string, SpaceConfigSaveData>();
            }
            // The default profile is added to what is returned but is written only when AddConfig
            // or DeleteConfig saves the list; deleting it is undone by the next read.
            if (!list.ContainsKey(Default_Config_Key))
            {
                SpaceConfigSaveData def = new SpaceConfigSaveData();
                def.m_Key = Default_Config_Key;
                def.SPACE_STRIAIGHT_ENEMY_CONFIG = "100-2-1-10-10";
                def.SPACE_FOLLOW_ENEMY_CONFIG = "80-4-1-10-10";
                def.SPACE_CURVE_ENEMY_CONFIG = "150-6-1";
                list[Default_Config_Key] = def;
            }
            return list;
        }
    }

    public static List<string> m_SpaceConfigNameList
    {
        get { return new List<string>(m_SpaceConfigList.Keys); }
    }

    public static string m_CurrenetConfigKey
    {
        // Falls back to the default key when nothing is stored; a stored key whose profile was
        // deleted still comes back, and GetConfigData then returns null.
        get { return PlayerPrefs.GetString(SPACE_CURRENT_CONFIG_KEY, Default_Config_Key); }
        set { PlayerPrefs.SetString(SPACE_CURRENT_CONFIG_KEY, value); }
    }

    public static string GetNewConfigKey
    {
        get
        {
            var list = m_SpaceConfigList;
            int index = 1;
            // Gives the first free Config_N counting from 1: with Config_1 and Config_3 saved, it
            // returns Config_2.
            while (list.ContainsKey("Config_" + index))
            {
                index++;
            }
            return "Config_" + index;
        }
    }

    public static SpaceConfigSaveData GetConfigData(string keyName)
    {
        SpaceConfigSaveData data = null;
        // A null key is looked up as the empty string; an unknown key leaves data null.
        m_SpaceConfigList.TryGetValue(keyName ?? string.Empty, out data);
        return data;
    }

    public static void AddConfig(string keyName, SpaceConfigSaveData data)
    {
        var list = m_SpaceConfigList;
        list[keyName] = data;
        PlayerPrefs.SetString(SPACE_CONFIG_LIST_KEY, LC_Helper.Serialize(list));
    }

    public static void DeleteConfig(string keyName)
    {
        var list = m_SpaceConfigList;
        list.Remove(keyName);
        PlayerPrefs.SetString(SPACE_CONFIG_LIST_KEY, LC_Helper.Serialize(list));
    }

    public static float m_Audio_Volume
    {
        // Both volumes read as 1 until set.
        get { return PlayerPrefs.GetFloat(AUDIO_VOLUME_KEY, 1f); }
        set { PlayerPrefs.SetFloat(AUDIO_VOLUME_KEY, value); }
    }

    public static float m_Bgm_Volume
    {
        get { return PlayerPrefs.GetFloat(BGM_VOLUME_KEY, 1f); }
        set { PlayerPrefs.SetFloat(BGM_VOLUME_KEY, value); }
    }

    public static bool VIBRATE_ON
    {
        // Stored as 1 or 0; unset reads as on.
        get { return PlayerPrefs.GetInt(VIBRATE_ON_KEY, 1) == 1; }
        set { PlayerPrefs.SetInt(VIBRATE_ON_KEY, value ? 1 : 0); }
    }
}
