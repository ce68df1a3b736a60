/*
 * Runs the settings screen with three tabs (normal audio and vibration options, the space game
 * config editor, and about), showing one tab's node at a time. Showing the screen opens on the
 * game tab and hands itself to SpaceGameSettingNode, which calls back into OnSave when a config is
 * saved. Exit applies the audio settings, hides the screen and raises the play-or-pause event.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_SpaceSettingView : UI_Base {
    public Transform m_TransformNormalNode;
    public SpaceGameSettingNode m_GameSettingNode;
    public Transform m_TransformAboutNode;

    public Button m_ButtonNormal;
    public Button m_ButtonGame;
    public Button m_ButttonAbout;

    /// <summary>
    /// Selected tab; InitViewShow derives button states and node visibility from it.
    /// </summary>
    public SettingType m_CurrentSettingType;
    public enum SettingType
    {
        Normal,
        Game,
        About,
    }

    public SliderComponent m_SilderBgm;
    public SliderComponent m_SliderAudio;

    public Toggle m_ToggleV;
    protected override void _show(object[] args) {
        base._show();
        m_CurrentSettingType = SettingType.Game;
        // Rebuilds the config editor on each show so it reflects the current GameConfig.
        m_GameSettingNode.InitView(this);
        InitViewShow();
    }


    protected override void _init(object[] args) {
        base._init(args);
    }

    protected override void _unInit() {
        base._unInit();
    }

    protected override void _updateLogic(float fCurrentTime) {
        base._updateLogic(fCurrentTime);
    }

    protected override void _updateFromLogic(object[] args) {
        base._updateFromLogic(args);
    }

    protected override void _hide() {
        base._hide();
    }


    /// <summary>
    /// Pushes slider values to the audio manager and mirrors them into GameConfig, along with the
    /// vibration toggle.
    /// </summary>
    public void OnSave()
    {
     UT_AudioManager.Instance.SetBgmVolume(m_SilderBgm.m_Value);
     UT_AudioManager.Instance.m_SoundVolume = m_SliderAudio.m_Value;
     GameConfig.m_Audio_Volume = m_SliderAudio.m_Value;
     GameConfig.m_Bgm_Volume = m_SilderBgm.m_Value;

        GameConfig.VIBRATE_ON = m_ToggleV.isOn;
    }
    public void OnBtnExitClick()
    {
        OnSave();
        UI_Manager.Instance.HideUI(m_uiName);
        // Raises the same event the in-game pause button uses, so the game side toggles its paused
        // state when the settings screen closes.
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_PlayOrPause);
    }

    public void OnBtnNormalClick()
    {
        m_CurrentSettingType = SettingType.Normal;
        InitViewShow();
    }

    public void OnBtnGameSettingClick()
    {
        m_CurrentSettingType = SettingType.Game;
        InitViewShow();
    }
    
    public void OnBtnAbountClick()
    {
        m_CurrentSettingType = SettingType.About;
        InitViewShow();
    }
    
    /// <summary>
    /// Disables the active tab's button and shows only its node; the audio sliders and vibration
    /// toggle are reloaded from live values, so tab switches discard unapplied audio edits.
    /// </summary>
    public void InitViewShow()
    {
        m_ButtonNormal.interactable = m_CurrentSettingType != SettingType.Normal;
        m_ButtonGame.interactable= m_CurrentSettingType != SettingType.Game;
        m_ButttonAbout.interactable = m_CurrentSettingType != SettingType.About;
        LC_Helper.SetActive(m_TransformNormalNode.gameObject, m_CurrentSettingType == SettingType.Normal);
        LC_Helper.SetActive(m_GameSettingNode.gameObject, m_CurrentSettingType == SettingType.Game);
        LC_Helper.SetActive(m_TransformAboutNode.gameObject, m_CurrentSettingType == SettingType.About);
        m_SilderBgm.Init(UT_AudioManager.Instance.GetBgmVolume());
        m_SliderAudio.Init(UT_AudioManager.Instance.m_SoundVolume);
        m_ToggleV.isOn = GameConfig.VIBRATE_ON;
    }
}
