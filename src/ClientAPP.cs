/*
 * Starts the game and drives it each frame: Awake publishes the single Instance, builds the state
 * machine and main camera and applies stored volumes; Start enters the city map; Update steps the
 * state machine, map loader, UI manager and tips in that order; OnDestroy ends whatever state is
 * current.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：ClientAPP
 * 功能说明：程序入口，创建状态机、相机，进入主城
//-------------------------------------------*/
public class ClientAPP : MonoBehaviour
{
    public static ClientAPP Instance = null;

    public LC_StateMachineBase m_kGameStateMachine = null;

    public LC_GamePlayerBase m_kGamePlayer = null;

    public LC_CameraControll m_MainCamera = null;

    private void Awake()
    {
        Instance = this;

        m_kGameStateMachine = LC_StateFactory.CreateGameStateMachine();

        m_MainCamera = new GameObject("MainCamera").AddComponent<LC_CameraControll>();

        UT_AudioManager.Instance.SetBgmVolume(GameConfig.m_Bgm_Volume);

        UT_AudioManager.Instance.m_SoundVolume = GameConfig.m_Audio_Volume;
    }

    private void Start()
    {
        LC_WorldManager.Instance.ChangeMap(SceneType.City, LC_StateFactory.StateType.StateType_Game_City);
    }

    private void Update()
    {
        m_kGameStateMachine.Update(Time.time, Time.deltaTime);

        UT_MapLoader.Instance.OnUpdate();

        UI_Manager.Instance.Update(Time.time);

        // Tips use unscaled time, so they keep counting when Time.timeScale is zero.
        UI_TipsManager.Instance.OnUpdate(Time.unscaledDeltaTime);
    }

    private void OnDestroy()
    {
        m_kGameStateMachine.EndCurrentState(Time.time);
    }
}
