/*
 * Switches scenes and creates the player for the state being entered. ChangeMap hides every open
 * view, shows the loading view, and once the map has loaded hides it and starts the requested
 * state. CreateGamePlayer relies on that state already being current.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_WorldManager
 * 功能说明：切换地图，创建玩家
//-------------------------------------------*/
public class LC_WorldManager
{
    private static LC_WorldManager instance;
    public static LC_WorldManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LC_WorldManager();
            }
            return instance;
        }
    }

    public void ChangeMap(SceneType sceneType, LC_StateFactory.StateType stateType)
    {
        UI_Manager.Instance.HideAllOpenUI();

        UI_Manager.Instance.ShowUI(UI_PrefabNames.m_LoadingView);

        UT_MapLoader.Instance.LoadMap(sceneType, () =>
        {
            UI_Manager.Instance.HideUI(UI_PrefabNames.m_LoadingView);

            // Both flags are false, so choosing the running state ends it and starts it again.
            ClientAPP.Instance.m_kGameStateMachine.FixCurrentState(stateType, Time.time, false, false);
        });
    }

    // The player prefab is the one of the state that is starting.
    public LC_GamePlayerBase CreateGamePlayer(Vector3 position)
    {
        string playerName = string.Empty;
        switch ((LC_StateFactory.StateType)ClientAPP.Instance.m_kGameStateMachine.m_CurrentState.m_iStateType)
        {
            case LC_StateFactory.StateType.StateType_Gaming_Planet: playerName = "LC_PlanetGamePlayer"; break;
            case LC_StateFactory.StateType.StateType_Game_Gaming_Space: playerName = "LC_SpaceGamePlayer"; break;
            case LC_StateFactory.StateType.StateType_Game_Gaming_Peas: playerName = "LC_PeasGamePlayer"; break;
            case LC_StateFactory.StateType.StateType_Game_Gaming_JumpToJump: playerName = "LC_JumpGamePlayer"; break;
            case LC_StateFactory.StateType.StateType_Game_Gaming_Swing: playerName = "LC_SwingGamePlayer"; break;
            default: return null;
        }
        GameObject go = GameObject.Instantiate(Resources.Load(playerName) as GameObject);
        go.transform.position = position;

        LC_GamePlayerBase kGamePlayer = go.GetComponent<LC_GamePlayerBase>();
        // Registered globally before Init runs.
        ClientAPP.Instance.m_kGamePlayer = kGamePlayer;
        kGamePlayer.Init();
        return kGamePlayer;
    }
}
