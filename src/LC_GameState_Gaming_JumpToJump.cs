/*
 * Runs the jump game as a state: StateStart builds two platforms, creates the player at the origin
 * and registers game events, and StateEnd undoes them. Each unpaused frame StateProcess moves the
 * camera and either advances a flight or reads the space key or left button: pressing starts a
 * charge, holding grows it up to JumpConfig.JUMP_MAX_PREE_TIME, and releasing turns it into a
 * target x. On landing _UpdateFly scores and adds a platform, ends the game, or leaves the player
 * where it was.
 */
using System.Collections.Generic;
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_GameState_Gaming_JumpToJump
 * 功能说明：跳一跳游戏状态：蓄力、跳到下一个平台
//-------------------------------------------*/
public class LC_GameState_Gaming_JumpToJump : LC_StateBase
{
    /// <summary>
    /// A landing within this distance of a platform's centre counts as on it.
    /// </summary>
    private float PLATFORM_HALF_WIDTH = 1f;

    private float JUMP_FLY_TIME = 0.5f;

    private float JUMP_FLY_HEIGHT = 2f;

    /// <summary>
    /// Always holds m_PlatformIndex + 2 platforms, so the one ahead exists: two at start, and each
    /// successful landing raises the index and adds one.
    /// </summary>
    public List<Transform> m_Platforms = new List<Transform>();

    // The platform the player stands on.
    public int m_PlatformIndex = 0;

    // Below zero while not charging.
    public float m_ChargeTime = -1f;

    private LC_JumpGamePlayer _kGamePlayer = null;

    private GameObject _PlatformRoot = null;

    private float _JumpFromX = 0f;

    private float _JumpToX = 0f;

    // Below zero while not in the air.
    private float _FlyTime = -1f;

    private bool _IsInPause = false;

    public override void Init()
    {
        m_iStateType = (int)LC_StateFactory.StateType.StateType_Game_Gaming_JumpToJump;
    }

    public override void StateStart(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime)
    {
        base.StateStart(kStateMachine, fCurrentTime, fDeltaTime);

        _IsInPause = false;
        m_ChargeTime = -1f;
        _FlyTime = -1f;

        UI_Manager.Instance.HideAllOpenUI();
        UI_Manager.Instance.ShowUI(UI_PrefabNames.m_JumpGamingView);

        _PlatformRoot = new GameObject("JumpPlatforms");
        m_Platforms.Clear();
        m_PlatformIndex = 0;
        _CreatePlatform(0f, false);
        _CreatePlatform(Random.Range(3f, 8f), LC_Helper.GetRRTure(JumpConfig.JUMP_CREATE_RED_PR));

        _kGamePlayer = LC_WorldManager.Instance.CreateGamePlayer(Vector3.zero) as LC_JumpGamePlayer;
        LC_Helper.SetCurrentCamerControll();
        ClientAPP.Instance.m_MainCamera.ReSet();

        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Over, _GameOver);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_PlayOrPause, _GamePlayOrPause);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Exit, _GameExit);
    }

    public override void StateEnd(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime)
    {
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Over, _GameOver);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_PlayOrPause, _GamePlayOrPause);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Exit, _GameExit);

        GameObject.Destroy(_PlatformRoot);
        ClientAPP.Instance.m_kGamePlayer.DestoryVisibleData();
        ClientAPP.Instance.m_kGamePlayer = null;

        base.StateEnd(kStateMachine, fCurrentTime, fDeltaTime);
    }

    public override StateProcessResult StateProcess(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime, float fStateProcessTime)
    {
        base.StateProcess(kStateMachine, fCurrentTime, fDeltaTime, fStateProcessTime);

        if (_IsInPause)
        {
            // While paused nothing moves, including a flight, which resumes where it stopped.
            return StateProcessResult.PROCESS_CANFINISH;
        }
        ClientAPP.Instance.m_MainCamera.OnUpdate(fDeltaTime);
        // While in the air, input is ignored until the flight ends.
        if (_FlyTime >= 0f)
        {
            _UpdateFly(fDeltaTime);
        }
        else if (Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
        {
            m_ChargeTime = 0f;
        }
        else if (m_ChargeTime >= 0f && (Input.GetKey(KeyCode.Space) || Input.GetMouseButton(0)))
        {
            m_ChargeTime = Mathf.Min(m_ChargeTime + fDeltaTime, JumpConfig.JUMP_MAX_PREE_TIME);
        }
        else if (m_ChargeTime >= 0f)
        {
            // A red platform throws twice as far for the same charge.
            float force = m_Platforms[m_PlatformIndex].name == "RedPlatform" ? JumpConfig.JUMP_RED_JUMP_FORCE : JumpConfig.JUMP_JUMP_FORCE;
            _JumpFromX = _kGamePlayer.transform.position.x;
            // The distance is force times charge time: a 0.5 s charge with a force of 10 goes 5
            // units right, and a zero charge lands on the same spot.
            _JumpToX = _JumpFromX + force * m_ChargeTime;
            m_ChargeTime = -1f;
            _FlyTime = 0f;
        }
        return StateProcessResult.PROCESS_CANFINISH;
    }

    private void _UpdateFly(float fDeltaTime)
    {
        // Clamping makes t reach exactly 1, so the last frame lands on _JumpToX.
        _FlyTime = Mathf.Min(_FlyTime + fDeltaTime, JUMP_FLY_TIME);
        float t = _FlyTime / JUMP_FLY_TIME;
        // Height follows a sine arc: 0 at takeoff, JUMP_FLY_HEIGHT at t = 0.5, about 0 on landing.
        _kGamePlayer.transform.position = new Vector3(Mathf.Lerp(_JumpFromX, _JumpToX, t), JUMP_FLY_HEIGHT * Mathf.Sin(Mathf.PI * t), 0f);
        if (t < 1f)
        {
            return;
        }
        _FlyTime = -1f;
        Transform next = m_Platforms[m_PlatformIndex + 1];
        // Landing near the next platform scores; landing within the half width of the current one
        // keeps the index; missing both triggers Game_Over.
        if (Mathf.Abs(_JumpToX - next.position.x) <= PLATFORM_HALF_WIDTH)
        {
            // The distance times JUMP_SCORE_RADIO is truncated: a product of 5.9 adds 5.
            _kGamePlayer.m_Score += (int)((_JumpToX - _JumpFromX) * JumpConfig.JUMP_SCORE_RADIO);
            m_PlatformIndex++;
            _CreatePlatform(next.position.x + Random.Range(3f, 8f), LC_Helper.GetRRTure(JumpConfig.JUMP_CREATE_RED_PR));
        }
        else if (Mathf.Abs(_JumpToX - m_Platforms[m_PlatformIndex].position.x) > PLATFORM_HALF_WIDTH)
        {
            UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_Over);
        }
    }

    private void _CreatePlatform(float x, bool isRed)
    {
        Transform platform = new GameObject(isRed ? "RedPlatform" : "Platform").transform;
        platform.parent = _PlatformRoot.transform;
        platform.localPosition = new Vector3(x, 0f, 0f);
        m_Platforms.Add(platform);
    }

    private bool _GameOver(object _object)
    {
        _IsInPause = true;
        UI_Manager.Instance.ShowUI(UI_PrefabNames.m_JumpGameFinishView);
        return false;
    }

    private bool _GamePlayOrPause(object _object)
    {
        _IsInPause = !_IsInPause;
        // Toggling drops any charge, so a press held across it does not launch a jump.
        m_ChargeTime = -1f;
        return false;
    }

    private bool _GameExit(object _object)
    {
        LC_WorldManager.Instance.ChangeMap(SceneType.City, LC_StateFactory.StateType.StateType_Game_City);
        return false;
    }
}
