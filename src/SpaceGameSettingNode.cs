/*
 * Builds the in-game editor for saved space-game configurations: a row of selectable config
 * entries plus a panel of sliders for the selected one. _InitConfigItem rebuilds the row from
 * GameConfig.m_SpaceConfigList and clicks the matching entry, which routes through OnSaveItemClick
 * into InitSettingNode to fill the sliders. _CurrentSelectItem is the shared state that every
 * button handler reads. Save and Share copy slider values back into that entry's data and encode
 * each enemy group as a dash-separated string. Save, add, rename and delete write through
 * GameConfig, and save also restarts the space game state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpaceGameSettingNode : MonoBehaviour
{
    public HorizontalLayoutGroup m_SaveConfigNode;
    /// <summary>
    /// Template instance that is cloned once per stored config; the template itself is never added
    /// to the row.
    /// </summary>
    public SaveConfigItem m_SaveConfigItem;
    /// <summary>
    /// Mirrors the clones currently under m_SaveConfigNode and is cleared together with them on
    /// each rebuild.
    /// </summary>
    public List<SaveConfigItem> m_ConfigItemList = new List<SaveConfigItem>();
    public InputField m_InputConfig;
    public InputField m_InputName;
    public Button m_ButtonJXPZ;
    public Button m_ButtonDelete;
    public Button m_ButtonSave;
    public Button m_ButtonReset;
    public Button m_ButtonShare;

    public SliderComponent m_Ovala;
    public SliderComponent m_Ovalb;
    public SliderComponent m_PlayerSpeed;
    public SliderComponent m_PlayerRotation;
    public SliderComponent m_PlayerShoot;
    public SliderComponent m_BulletSpeed;
    public SliderComponent m_BulletRotaion;
    public SliderComponent m_BulletRange;
    public SliderComponent m_WaveCD;
    public SliderComponent m_WaveSpeed;
    public SliderComponent m_EnemyRange;

    public SliderComponent m_SEnemySpeed;
    public SliderComponent m_SEnemyTime;
    public SliderComponent m_SEnemySpeedTime;
    public SliderComponent m_SEnemySpeedAdd;
    public SliderComponent m_FEnemySpeed;
    public SliderComponent m_FEnemyTime;
    public SliderComponent m_FEnemySpeedTime;
    public SliderComponent m_FEnemySpeedAdd;
    public SliderComponent m_CEnemySpeed;
    public SliderComponent m_CEnemyTime;
    protected UI_SpaceSettingView _SettingView;
    /// <summary>
    /// Entry whose data the sliders currently show; null until the first selection, and every
    /// handler that needs it returns early or shows a failure tip when it is null.
    /// </summary>
    protected SaveConfigItem _CurrentSelectItem;
    public void InitView(UI_SpaceSettingView _view)
    {
        _SettingView = _view;
        // Opens on whichever config GameConfig marks as current.
        _InitConfigItem(GameConfig.m_CurrenetConfigKey);
    }

    /// <summary>
    /// Destroys and recreates every entry, so any entry reference held from before a rebuild no
    /// longer belongs to the row; _keyName picks the entry to select afterwards, and if no key
    /// matches, nothing is clicked and the sliders keep their old values.
    /// </summary>
    void _InitConfigItem(string _keyName)
    {
        LC_Helper.CleanNode(m_SaveConfigNode.transform);
        m_ConfigItemList.Clear();
        var list = GameConfig.m_SpaceConfigList;
        SaveConfigItem select = null;
        foreach (var item in list)
        {
            var clone = GameObject.Instantiate(m_SaveConfigItem);
            if (clone != null)
            {
                LC_Helper.SetActive(clone.gameObject, true);
                clone.transform.SetParent(m_SaveConfigNode.transform);
                clone.transform.localPosition = Vector3.zero;
                clone.transform.localScale = Vector3.one;
                clone.transform.localEulerAngles = Vector3.zero;
                clone.Init(item.Value, OnSaveItemClick);
                m_ConfigItemList.Add(clone);
                if (item.Value.m_Key == _keyName)
                {
                    select = clone;
                }
            }
        }
        // Moves the default config's entry to the front of the row whatever order the stored list
        // has.
        foreach (var item in m_ConfigItemList)
        {
            if (item.m_Data.m_Key == GameConfig.Default_Config_Key)
            {
                item.transform.SetAsFirstSibling();
                break;
            }
        }
        // Selecting through the entry's own click path keeps the button states and the slider
        // panel in step with a normal user click.
        if (select != null)
        {
            select.OnItemClick();
        }
    }

    /// <summary>
    /// Disables only the clicked entry's button so the active config cannot be re-clicked while the
    /// others stay selectable; any pasted text is discarded on each switch.
    /// </summary>
    public  void OnSaveItemClick(SaveConfigItem _item)
    {
        m_InputConfig.text = string.Empty;
        _CurrentSelectItem = _item;
        foreach (var item in m_ConfigItemList)
        {
            item.m_Button.interactable = _item != item;
        }
        InitSettingNode(_item.m_Data.m_Key);
    }

    /// <summary>
    /// Loads the stored copy for the key, so this also discards unsaved slider edits.
    /// </summary>
    public void InitSettingNode(string _Configkey)
    {
        var _CurrentConfig = GameConfig.GetConfigData(_Configkey);
        m_InputName.text = _CurrentConfig.m_Name;
        InitSettingNode(_CurrentConfig);
    }

    /// <summary>
    /// The default config is read-only here: its paste box, name box, parse, delete and reset
    /// controls are disabled, while save and share stay enabled.
    /// </summary>
    void InitSettingNode(SpaceConfigSaveData _CurrentConfig)
    {
        if (_CurrentConfig != null)
        {
            m_InputConfig.interactable = _CurrentConfig.m_Key != GameConfig.Default_Config_Key;
            m_InputName.interactable = _CurrentConfig.m_Key != GameConfig.Default_Config_Key;
            m_ButtonJXPZ.interactable = _CurrentConfig.m_Key != GameConfig.Default_Config_Key;
            m_ButtonDelete.interactable = _CurrentConfig.m_Key != GameConfig.Default_Config_Key;
            m_ButtonReset.interactable = _CurrentConfig.m_Key != GameConfig.Default_Config_Key;
            m_Ovala.Init(_CurrentConfig.SPACE_PLAYER_IN_OVAL_A);
            m_Ovalb.Init(_CurrentConfig.SPACE_PLAYER_IN_OVAL_B);
            m_PlayerSpeed.Init(_CurrentConfig.SPACE_PLAYER_MOVE_SPEED);
            m_PlayerRotation.Init(_CurrentConfig.SPACE_PLAYER_ROTATE_SPEED);
            m_PlayerShoot.Init(_CurrentConfig.SPACE_PLAYER_SHOOT_DISTANCE);
            m_BulletSpeed.Init(_CurrentConfig.SPACE_BULLET_MOVE_SPEED);
            m_BulletRotaion.Init(_CurrentConfig.SPACE_BULLET_ROTATE_SPEED);
            m_BulletRange.Init(_CurrentConfig.SPACE_BULLET_CHECK_RANGE);
            m_WaveCD.Init(_CurrentConfig.SPACE_PLAYER_ENERGY_CD);
            m_WaveSpeed.Init(_CurrentConfig.SPACE_ENERGY_WAVE_SPEED);
            m_EnemyRange.Init(_CurrentConfig.SPACE_ENEMY_CHECK_RANGE);

            // Each enemy string is parsed back into its fields; the curve group only fills speed
            // and count refresh, matching the three-part string written on save.
            var config = LC_Helper.GetSpaceEnemyConfig(_CurrentConfig.SPACE_STRIAIGHT_ENEMY_CONFIG);
            m_SEnemySpeed.Init(config.m_Speed);
            m_SEnemyTime.Init(config.m_CountRefresh);
            m_SEnemySpeedTime.Init(config.m_SpeedRefresh);
            m_SEnemySpeedAdd.Init(config.m_SpeedAdd);

            config = LC_Helper.GetSpaceEnemyConfig(_CurrentConfig.SPACE_FOLLOW_ENEMY_CONFIG);
            m_FEnemySpeed.Init(config.m_Speed);
            m_FEnemyTime.Init(config.m_CountRefresh);
            m_FEnemySpeedTime.Init(config.m_SpeedRefresh);
            m_FEnemySpeedAdd.Init(config.m_SpeedAdd);

            config = LC_Helper.GetSpaceEnemyConfig(_CurrentConfig.SPACE_CURVE_ENEMY_CONFIG);
            m_CEnemySpeed.Init(config.m_Speed);
            m_CEnemyTime.Init(config.m_CountRefresh);
        }
    }

    /// <summary>
    /// Parsed values go only into the sliders; nothing is stored until OnSaveConfig reads them
    /// back.
    /// </summary>
    public void OnReadConfig()
    {
        if(!string.IsNullOrEmpty(m_InputConfig.text) && _CurrentSelectItem != null)
        {
            SpaceConfigSaveData newdata = new SpaceConfigSaveData();
            newdata = LC_Helper.Desrialize(newdata, m_InputConfig.text);
            if(newdata != null)
            {
                m_InputConfig.text = string.Empty;
                // Key and name come from the selected entry, so pasted data can only replace
                // values and never move or rename a config.
                newdata.m_Key = _CurrentSelectItem.m_Data.m_Key;
                newdata.m_Name = _CurrentSelectItem.m_Data.m_Name;
                InitSettingNode(newdata);
                UI_TipsManager.Instance.ShowGameTips("解析成功");
            }
            else
            {
                UI_TipsManager.Instance.ShowGameTips("解析失败");
            }
        }
        else
        {
            UI_TipsManager.Instance.ShowGameTips("解析失败");
        }

    }
    /// <summary>
    /// If the deleted config is the active one, the active key falls back to the default before
    /// deletion; the row is then rebuilt with the default selected.
    /// </summary>
    public void OnDeleteConfig()
    {
        if (_CurrentSelectItem == null)
        {
            return;
        }
        if (GameConfig.m_CurrenetConfigKey == _CurrentSelectItem.m_Data.m_Key)
        {
            GameConfig.m_CurrenetConfigKey = GameConfig.Default_Config_Key;
        }
        GameConfig.DeleteConfig(_CurrentSelectItem.m_Data.m_Key);
        _InitConfigItem(GameConfig.Default_Config_Key);
    }

    public void OnSaveConfig()
    {
        if (_CurrentSelectItem == null)
        {
            return;
        }
        // Writes straight into the selected entry's data object rather than a copy.
        _CurrentSelectItem.m_Data.SPACE_PLAYER_IN_OVAL_A = m_Ovala.m_Value;
        _CurrentSelectItem.m_Data.SPACE_PLAYER_IN_OVAL_B = m_Ovalb.m_Value;
        _CurrentSelectItem.m_Data.SPACE_PLAYER_MOVE_SPEED = m_PlayerSpeed.m_Value;
        _CurrentSelectItem.m_Data.SPACE_PLAYER_ROTATE_SPEED = m_PlayerRotation.m_Value;
        _CurrentSelectItem.m_Data.SPACE_PLAYER_SHOOT_DISTANCE = m_PlayerShoot.m_Value;
        _CurrentSelectItem.m_Data.SPACE_BULLET_MOVE_SPEED = m_BulletSpeed.m_Value;
        _CurrentSelectItem.m_Data.SPACE_BULLET_ROTATE_SPEED = m_BulletRotaion.m_Value;
        _CurrentSelectItem.m_Data.SPACE_BULLET_CHECK_RANGE = m_BulletRange.m_Value;
        _CurrentSelectItem.m_Data.SPACE_PLAYER_ENERGY_CD = m_WaveCD.m_Value;
        _CurrentSelectItem.m_Data.SPACE_ENERGY_WAVE_SPEED = m_WaveSpeed.m_Value;
        _CurrentSelectItem.m_Data.SPACE_ENEMY_CHECK_RANGE = m_EnemyRange.m_Value;

        // Field order is speed, count refresh, a literal 1, speed refresh, speed add; e.g. sliders
        // 3, 5, 10 and 0.5 give "3-5-1-10-0.5".
        string senemyconfig = m_SEnemySpeed.m_Value + "-" + m_SEnemyTime.m_Value + "-" + 1 + "-" + m_SEnemySpeedTime.m_Value + "-" + m_SEnemySpeedAdd.m_Value;
        _CurrentSelectItem.m_Data.SPACE_STRIAIGHT_ENEMY_CONFIG = senemyconfig;

        string fenemyconfig = m_FEnemySpeed.m_Value + "-" + m_FEnemyTime.m_Value + "-" + 1 + "-" + m_FEnemySpeedTime.m_Value + "-" + m_FEnemySpeedAdd.m_Value;
        _CurrentSelectItem.m_Data.SPACE_FOLLOW_ENEMY_CONFIG = fenemyconfig;

        // The curve group is written with only three parts: speed, count refresh and the literal
        // 1.
        string cenemyconfig = m_CEnemySpeed.m_Value + "-" + m_CEnemyTime.m_Value + "-" + 1;
        _CurrentSelectItem.m_Data.SPACE_CURVE_ENEMY_CONFIG = cenemyconfig;

        // Stores the entry under its own key and makes it the active config.
        GameConfig.AddConfig(_CurrentSelectItem.m_Data.m_Key,_CurrentSelectItem.m_Data);
        GameConfig.m_CurrenetConfigKey = _CurrentSelectItem.m_Data.m_Key;

        if(_SettingView != null)
        {
            // Also applies the audio and vibration settings held by the owning view.
            _SettingView.OnSave();
        }
        // Restarts the space game state so the saved values take effect.
        ClientAPP.Instance.m_kGameStateMachine.FixCurrentState(LC_StateFactory.StateType.StateType_Game_Gaming_Space, Time.time, false, false);
    }

    public void OnResetConfig()
    {
        if(_CurrentSelectItem == null)
        {
            return;
        }
        // Rebuilding and reselecting the same key reloads the sliders from GameConfig, dropping
        // unsaved edits.
        _InitConfigItem(_CurrentSelectItem.m_Data.m_Key);
    }

    public void OnInputNameFinish()
    {
        // An empty name is ignored, so a config name is never cleared.
        if(_CurrentSelectItem != null && !string.IsNullOrEmpty(m_InputName.text) )
        {
            _CurrentSelectItem.m_Data.m_Name = m_InputName.text;
            _CurrentSelectItem.m_TextName.text = m_InputName.text;
            GameConfig.AddConfig(_CurrentSelectItem.m_Data.m_Key, _CurrentSelectItem.m_Data);
        }
    }

    public void OnBtnAddConfig()
    {
        var configCount = GameConfig.m_SpaceConfigNameList.Count;
        // Refuses to add once the name list holds six or more configs.
        if(configCount >= 6)
        {
            UI_TipsManager.Instance.ShowGameTips("超过最多配置");
            return;
        }
        var def = GameConfig.GetConfigData(GameConfig.Default_Config_Key);
        // The new config starts as a copy of the default values with a fresh key and a placeholder
        // name, and is selected straight after the rebuild.
        SpaceConfigSaveData newconfig = new SpaceConfigSaveData(GameConfig.GetNewConfigKey, "未命名", def);
        GameConfig.AddConfig(newconfig.m_Key, newconfig);
        _InitConfigItem(newconfig.m_Key);
    }

    public void OnBtnConfigItemClick()
    {
    }

    public void OnBtnShareClick()
    {
        if (_CurrentSelectItem == null)
        {
            return;
        }
        // Uses the same slider-to-data copy and enemy string format as OnSaveConfig, but this path
        // does not call GameConfig.AddConfig.
        _CurrentSelectItem.m_Data.SPACE_PLAYER_IN_OVAL_A = m_Ovala.m_Value;
        _CurrentSelectItem.m_Data.SPACE_PLAYER_IN_OVAL_B = m_Ovalb.m_Value;
        _CurrentSelectItem.m_Data.SPACE_PLAYER_MOVE_SPEED = m_PlayerSpeed.m_Value;
        _CurrentSelectItem.m_Data.SPACE_PLAYER_ROTATE_SPEED = m_PlayerRotation.m_Value;
        _CurrentSelectItem.m_Data.SPACE_PLAYER_SHOOT_DISTANCE = m_PlayerShoot.m_Value;
        _CurrentSelectItem.m_Data.SPACE_BULLET_MOVE_SPEED = m_BulletSpeed.m_Value;
        _CurrentSelectItem.m_Data.SPACE_BULLET_ROTATE_SPEED = m_BulletRotaion.m_Value;
        _CurrentSelectItem.m_Data.SPACE_BULLET_CHECK_RANGE = m_BulletRange.m_Value;
        _CurrentSelectItem.m_Data.SPACE_PLAYER_ENERGY_CD = m_WaveCD.m_Value;
        _CurrentSelectItem.m_Data.SPACE_ENERGY_WAVE_SPEED = m_WaveSpeed.m_Value;
        _CurrentSelectItem.m_Data.SPACE_ENEMY_CHECK_RANGE = m_EnemyRange.m_Value;

        string senemyconfig = m_SEnemySpeed.m_Value + "-" + m_SEnemyTime.m_Value + "-" + 1 + "-" + m_SEnemySpeedTime.m_Value + "-" + m_SEnemySpeedAdd.m_Value;
        _CurrentSelectItem.m_Data.SPACE_STRIAIGHT_ENEMY_CONFIG = senemyconfig;

        string fenemyconfig = m_FEnemySpeed.m_Value + "-" + m_FEnemyTime.m_Value + "-" + 1 + "-" + m_FEnemySpeedTime.m_Value + "-" + m_FEnemySpeedAdd.m_Value;
        _CurrentSelectItem.m_Data.SPACE_FOLLOW_ENEMY_CONFIG = fenemyconfig;

        string cenemyconfig = m_CEnemySpeed.m_Value + "-" + m_CEnemyTime.m_Value + "-" + 1;
        _CurrentSelectItem.m_Data.SPACE_CURVE_ENEMY_CONFIG = cenemyconfig;


        // The serialized text is the form OnReadConfig accepts when pasted back; an empty result
        // skips the clipboard copy and the tip.
        var result = LC_Helper.Serialize(_CurrentSelectItem.m_Data);
        if (!string.IsNullOrEmpty(result))
        {
            Debug.Log(result);
            NativeMethodManager.Instance.CopyTextToClipboard(result);
            UI_TipsManager.Instance.ShowGameTips("分享信息存入粘贴板");
        }
    }
}
