/*
 * Opens the space game's settings view from its gaming view, where profiles are added, edited,
 * saved, shared as text, imported and deleted. Each test class instance has its own PlayerPrefs
 * folder, so calling HostScene.Start inside a test must read back whatever the test saved. Tips
 * shown to the player are checked through UI_TipsManager's current text.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
    public SettingsTests()
    {
        StartFromHub(v => v.OnBtnSpaceClick());
        View<UI_SpaceGamingView>().OnBtnSettingClick();
    }

    private static SpaceGameSettingNode Node => View<UI_SpaceSettingView>().m_GameSettingNode;

    /// <summary>
    /// Counts Image components under PlayRoot; the tests expect 82 once oval A is set to 200.
    /// </summary>
    private static int Markers() => GameObject.Find("PlayRoot").GetComponentsInChildren<UnityEngine.UI.Image>().Length;

    [Fact]
    public void SavedProfileIsActiveAfterARestartAndRunsTheGame()
    {
        Node.OnBtnAddConfig();
        Node.m_Ovala.m_Slider.value = 200;
        View<UI_SpaceSettingView>().m_SilderBgm.m_Slider.value = 0.25f;
        Node.OnSaveConfig();
        Frames(2);
        Assert.Equal(200, SpaceConfig.SPACE_PLAYER_IN_OVAL_A);
        Assert.Equal(82, Markers());

        // A restart in the same test keeps the same PLAYERPREFS_DIR, so the saved profile, the
        // active key and the BGM volume must all load back.
        HostScene.Start();
        Frames(30);
        Assert.Equal("Config_1", GameConfig.m_CurrenetConfigKey);
        Assert.Equal(200, GameConfig.GetConfigData("Config_1").SPACE_PLAYER_IN_OVAL_A);
        Assert.Equal(0.25f, UT_AudioManager.Instance.GetBgmVolume());
        StartFromHub(v => v.OnBtnSpaceClick());
        Assert.Equal(82, Markers());
    }

    [Fact]
    public void SettingsOpenedAndClosedBeforeStartLeaveTheGameWaiting()
    {
        // The settings view is opened in the constructor, before Start is pressed, so closing it
        // must not start spawning enemies.
        Frames(300);
        View<UI_SpaceSettingView>().OnBtnExitClick();
        Frames(300);
        Assert.Empty(LC_SpaceEnemyManager.Instance.m_EnemyList);
        View<UI_SpaceGamingView>().OnBtnStartClick();
        Frames(300);
        Assert.NotEmpty(LC_SpaceEnemyManager.Instance.m_EnemyList);
    }

    [Fact]
    public void SeventhProfileIsRefused()
    {
        // Six additions leave six names, and the last tip must be the over-limit message.
        for (int i = 0; i < 6; i++) Node.OnBtnAddConfig();
        Assert.Equal(6, GameConfig.m_SpaceConfigNameList.Count);
        Assert.Equal("超过最多配置", UI_TipsManager.Instance.m_CurrentTips);
    }

    [Fact]
    public void BadImportIsRefused()
    {
        Node.OnBtnAddConfig();
        // Malformed JSON must be rejected and leave the new profile's default of 300 in place.
        Node.m_InputConfig.text = "{not json";
        Node.OnReadConfig();
        Assert.Equal("解析失败", UI_TipsManager.Instance.m_CurrentTips);
        Assert.Equal(300, Node.m_Ovala.m_Value);
    }

    [Fact]
    public void DeletingTheActiveProfileFallsBackToTheDefault()
    {
        Node.OnBtnAddConfig();
        Node.OnSaveConfig();
        View<UI_SpaceGamingView>().OnBtnSettingClick();
        Assert.Equal("Config_1", GameConfig.m_CurrenetConfigKey);
        Node.OnDeleteConfig();
        Assert.Equal(GameConfig.Default_Config_Key, GameConfig.m_CurrenetConfigKey);
        Assert.Null(GameConfig.GetConfigData("Config_1"));
        // Once the default profile is active again, its delete button is disabled.
        Assert.False(Node.m_ButtonDelete.interactable);
    }

    [Fact]
    public void ShareThenImportGivesTheSameValues()
    {
        Node.OnBtnAddConfig();
        Node.m_PlayerSpeed.m_Slider.value = 123;
        Node.m_SEnemySpeed.m_Slider.value = 45;
        // Share copies the profile to the system clipboard. The next new profile starts at 300,
        // and importing the clipboard text must restore 123 and 45.
        Node.OnBtnShareClick();
        Node.OnBtnAddConfig();
        Assert.Equal(300, Node.m_PlayerSpeed.m_Value);
        Node.m_InputConfig.text = GUIUtility.systemCopyBuffer;
        Node.OnReadConfig();
        Assert.Equal("解析成功", UI_TipsManager.Instance.m_CurrentTips);
        Assert.Equal(123, Node.m_PlayerSpeed.m_Value);
        Assert.Equal(45, Node.m_SEnemySpeed.m_Value);
    }
}
