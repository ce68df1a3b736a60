/*-------------------------------------------//
 * 类名    ：UI_PrefabNames
 * 功能说明：界面预制名
//-------------------------------------------*/
public class UI_PrefabNames
{
    /// <summary>
    /// Each value is both the prefab name that UI_Manager.ShowUI loads from Resources/UI and the
    /// key it caches and finds the view by, so a value must match its prefab's name.
    /// </summary>
    public static string m_LoadingView = "UI_LoadingView";
    public static string m_CityView = "UI_CityView";
    public static string m_PlanetGamingView = "UI_PlanetGamingView";
    public static string m_SpaceGamingView = "UI_SpaceGamingView";
    public static string m_SpaceGameFinishView = "UI_SpaceGameFinishView";
    public static string m_SpaceSettingView = "UI_SpaceSettingView";
    public static string m_PeasGamingView = "UI_PeasGamingView";
    public static string m_PeasGameFinishView = "UI_PeasGameFinishView";
    public static string m_JumpGamingView = "UI_JumpGamingView";
    public static string m_JumpGameFinishView = "UI_JumpGameFinishView";
    public static string m_SwingGamingView = "UI_SwingGamingView";
    public static string m_SwingGameFinishView = "UI_SwingGameFinishView";
}
