/*
 * Runs a small-planet gravity game as one state of a state machine. StateStart creates the player,
 * collects the planets under PlanetNodes and subscribes thirteen dispatcher events, and StateEnd
 * unsubscribes them and destroys the player. On each unpaused StateProcess frame, the A, D and
 * Space keys fill held-force and jump fields. The logic step then picks the planet whose surface
 * is nearest, turns the player's up axis away from that planet's center, and sums gravity, ground,
 * jump and sideways forces into an acceleration for the player's physics. Pause and game-over
 * flags, set by dispatcher events, gate both input and that physics step.
 */
using UnityEngine;
using System.Collections.Generic;
/*-------------------------------------------//
 * 类名    ：LC_GameState_Gaming_Planet
 * 功能说明：小星球游戏状态
 * 
//-------------------------------------------*/
public class LC_GameState_Gaming_Planet : LC_StateBase
{
    public LC_GameState_Gaming_Planet()
    {
        
    }
    #region FIELD

    /// <summary>
    /// Strength of the pull toward the target planet. While the player is grounded, the ground
    /// force is set to this same value, so the two cancel along the player's up axis.
    /// </summary>
    private float GRAVITY_VALUE = 10f;

    private float ROPE_L = 3f;

    /// <summary>
    /// This and the next three vectors hold the current frame's force components. Each is a
    /// player-local axis scaled by its magnitude field, and all are rebuilt in every logic step
    /// before they are summed.
    /// </summary>
    private Vector3 _GravityForceDir = Vector3.zero;

    private Vector3 _GroundForceDir = Vector3.zero;

    private Vector3 _LeftForceDir = Vector3.zero;

    private Vector3 _RightForceDir = Vector3.zero;

    private Vector3 _ropeDir = Vector3.zero;

    //受到的力方向==============
    public LC_PlanetGamePlayer m_kGamePlayer = null;

    public Transform m_Target = null;

    /// <summary>
    /// Parent object whose direct children are the planets. It is looked up by name in
    /// _FindAllPlanets.
    /// </summary>
    public Transform m_PlanetsNode = null;

    public Transform m_MeteorPrefab = null;

    /// <summary>
    /// Filled on StateStart from the children of PlanetNodes, in child order. GetTargetPlanet uses
    /// the first entry as its starting candidate.
    /// </summary>
    [SerializeField]
    private List<Transform> m_Planets = new List<Transform>();

    //==========================
    private bool _LeftDown = false;

    /// <summary>
    /// Together with _LeftDown, this is set by a key-down and cleared by a key-up. While it is set,
    /// each unpaused frame refreshes the matching sideways force.
    /// </summary>
    private bool _RightDown = false;

    /// <summary>
    /// Magnitude of the upward push from the surface: GRAVITY_VALUE while grounded, 0 in the air,
    /// plus any pending jump for one step.
    /// </summary>
    private float m_GroundForce = 0f;

    /// <summary>
    /// One-shot impulse. The next _UpdateGroundForce adds it to the ground force and resets it to
    /// 0, so a jump acts for a single logic step.
    /// </summary>
    private float m_JumpForce = 0f;

    private float m_LeftForce = 0f;

    private float m_RightForce = 0f;

    private float m_RopeConnectForce = 0f;

    private GameObject _Line = null;

    private Transform _TargetPlanet = null;

    /// <summary>
    /// When true, StateProcess skips input and physics. Both the play/pause toggle and game over
    /// set it.
    /// </summary>
    private bool _IsInPause = false;

    /// <summary>
    /// Once set by _GameOver, it makes _GamePlayOrPause ignore toggles until StateStart clears it
    /// again.
    /// </summary>
    private bool _IsGameOver = false;
#endregion

    #region 继承方法
    public override void Init()
    {      
            m_iStateType = (int)LC_StateFactory.StateType.StateType_Gaming_Planet;
    }

    public override void StateStart(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime)
    {
        base.StateStart(kStateMachine, fCurrentTime, fDeltaTime);

        _IsInPause = false;

        _IsGameOver = false;

        // Closes any open UI before the planet gaming view is shown, so only this state's view
        // remains.
        UI_Manager.Instance.HideAllOpenUI();

        UI_Manager.Instance.ShowUI(UI_PrefabNames.m_PlanetGamingView);

        LC_PlanetMeteorManager.Instance.CleanMeteor();
        
        // Must run before the player is read back from ClientAPP.Instance.m_kGamePlayer further
        // down.
        LC_WorldManager.Instance.CreateGamePlayer(Vector3.zero);

        LC_Helper.SetCurrentCamerControll();

        ClientAPP.Instance.m_MainCamera.ReSet();

        //=======================================
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Over, _GameOver);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Begin, _GameBegin);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Hurt, _PlayerHurt);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Jump, _PlayerJump);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Connect, _PlayerConnect);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Broken, _PlayerBroken);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Buffer, _PlayerAddBuffer);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_PlayOrPause, _GamePlayOrPause);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Exit, _GameExit);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Left_Down, LeftDown);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Left_Up, LeftUp);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Right_Down, RightDown);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Right_Up, RightUp); 
        
        // The cast gives access to the planet-specific player fields, such as m_Height and m_Mass,
        // that the force code uses.
        m_kGamePlayer = ClientAPP.Instance.m_kGamePlayer as LC_PlanetGamePlayer;

        // Planets must be collected before GetTargetPlanet runs, because it reads m_Planets.
        _FindAllPlanets();

        ROPE_L = 0f;

        // Sets an initial downward pull along the player's current orientation, before the first
        // logic step recomputes it.
        _GravityForceDir = -m_kGamePlayer.transform.up * GRAVITY_VALUE;

        _TargetPlanet = GetTargetPlanet();

        LC_Helper.ChangeOrientation(ScreenOrientation.LandscapeLeft);    
    }

    /// <summary>
    /// Returns the planet whose surface, padded by the player's height, is closest in the XY plane.
    /// The score is the center distance minus (localScale.x / 2 + m_Height). Example with height
    /// 0.5: a planet of scale 4 at distance 5 scores 5 − 2.5 = 2.5, and a planet of scale 10 at
    /// distance 7 scores 7 − 5.5 = 1.5, so the larger one wins. Because the comparison is a strict
    /// &lt;, a tie keeps the earlier planet. The method needs m_Planets to hold at least one entry.
    /// </summary>
    private Transform GetTargetPlanet()
    {
        if(m_kGamePlayer == null)
        {
            return null;
        }   
        float minR = float.MaxValue;

        Transform targetPlanet = m_Planets[0];

        // Z is dropped here and for each planet, so depth never affects which planet is chosen.
        Vector3 playerV = new Vector3(m_kGamePlayer.transform.position.x, m_kGamePlayer.transform.position.y, 0);

        foreach (Transform sub in m_Planets)
        {
            Vector3 planetV = new Vector3(sub.transform.position.x, sub.transform.position.y, 0);

            float distance =  Vector3.Distance(playerV, planetV);

            float r = sub.transform.localScale.x / 2f + m_kGamePlayer.m_Height;
         
            distance -= r;

            if (distance < minR)
            {
                    targetPlanet = sub;

                    minR = distance;
            }
        }
        return targetPlanet;
    }

    /// <summary>
    /// Rebuilds m_Planets from the direct children of PlanetNodes. Clear prevents duplicate entries
    /// when this state instance is started again.
    /// </summary>
    private void _FindAllPlanets()
    {
        m_PlanetsNode = GameObject.Find("PlanetNodes").transform;

        if (m_PlanetsNode == null)
        {
            return;
        }
        m_Planets.Clear();

        for (int i = 0; i < m_PlanetsNode.childCount; i++)
        {
            m_Planets.Add(m_PlanetsNode.GetChild(i));
        }
    }

    /// <summary>
    /// Mirrors StateStart. It unsubscribes the same thirteen handlers, clears meteors, destroys the
    /// player's visuals and drops the global player reference, and only then calls the base.
    /// </summary>
    public override void StateEnd(LC_StateMachineBase kStateMachine, float fCurrenTime, float fDeltaTime)
    {
        //===========================================
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Over, _GameOver);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Begin, _GameBegin);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Hurt, _PlayerHurt);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Jump, _PlayerJump);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Connect, _PlayerConnect);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Broken, _PlayerBroken);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Buffer, _PlayerAddBuffer); 
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_PlayOrPause, _GamePlayOrPause);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Exit, _GameExit);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Left_Down, LeftDown);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Left_Up, LeftUp);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Right_Down, RightDown);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Right_Up, RightUp);
        //==========================================

        LC_PlanetMeteorManager.Instance.CleanMeteor();
       
        ClientAPP.Instance.m_kGamePlayer.DestoryVisibleData();

        // Clearing the global reference makes the null checks in the event handlers return early
        // if an event arrives after this point.
        ClientAPP.Instance.m_kGamePlayer = null;

        base.StateEnd(kStateMachine, fCurrenTime, fDeltaTime);
    }

    public override StateProcessResult StateProcess(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime, float fStateProcessTime)
    {
        // Input edges are read only when not paused. A release seen while paused still goes
        // through LeftUp or RightUp, which clears the held force.
        base.StateProcess(kStateMachine, fCurrentTime, fDeltaTime, fStateProcessTime);

        // While paused, both input and physics stop, so held-key forces also freeze. Key releases
        // are still seen, so a key let go during the pause is not held after it.
        if (!_IsInPause)
        {
            _UpdateControll(fCurrentTime);

            _UpdateGameLogic(fDeltaTime);
        }       
        else
        {
            if (Input.GetKeyUp(KeyCode.A))
            {
                LeftUp(null);
            }
            if (Input.GetKeyUp(KeyCode.D))
            {
                RightUp(null);
            }
        }
        return StateProcessResult.PROCESS_CANFINISH;
    }
    #endregion 关键方法
    /// <summary>
    /// Order matters. The target planet is chosen first, then the player is rotated toward it, then
    /// grounding is resolved, and only after that are the forces built from the freshly rotated up
    /// and right axes. The acceleration is written before the player's UpdateLogic is called in the
    /// same frame.
    /// </summary>
    private void _UpdateGameLogic(float _dt)
    {
        if (m_kGamePlayer == null)
        {
            return;
        }
        _TargetPlanet = GetTargetPlanet();

        _UpdatePlayerG();
        
        _UpdateGroundForce();

        float ropeLength = 0f;

        Vector3 ropeForce = _ropeDir * ropeLength;

        // Worked case with no keys held while grounded: the ground force gives +10 on up and
        // gravity gives −10, so the net force is zero. With D held on the ground, the net force is
        // 5 along right, giving an acceleration of 5 / m_Mass.
        _GroundForceDir = m_kGamePlayer.transform.up * m_GroundForce;

        _RightForceDir = m_kGamePlayer.transform.right * m_RightForce;

        _LeftForceDir = -m_kGamePlayer.transform.right * m_LeftForce;

        _GravityForceDir = -m_kGamePlayer.transform.up * GRAVITY_VALUE;

        // On a grounded jump frame, the ground force is 10 + 800 = 810 up against 10 down, so the
        // net is 800 up before division by mass. In the air the net would be 790.
        Vector3 finalForce  = ropeForce + _GravityForceDir + _GroundForceDir + _RightForceDir + _LeftForceDir ;

        Vector3 finalAccleration = finalForce / m_kGamePlayer.m_Mass;

        m_kGamePlayer.m_MoveMent.m_Physics.Acceleration = finalAccleration;

        ClientAPP.Instance.m_MainCamera.OnUpdate(_dt);

        ClientAPP.Instance.m_kGamePlayer.UpdateLogic(_dt);
        
        LC_PlanetMeteorManager.Instance.OnUpdate(_dt);
    }
    //更新g方向===========================================================
    private void _UpdatePlayerG()
    {
        if (_TargetPlanet == null)
        {
            return;
        }

        // Up becomes the normalized XY vector from the planet center to the player. That rotates
        // right tangent to the surface, so "left" and "right" forces follow the planet's curve.
        m_kGamePlayer.transform.up = (new Vector3(m_kGamePlayer.transform.position.x, m_kGamePlayer.transform.position.y, 0) - new Vector3(_TargetPlanet.transform.position.x, _TargetPlanet.transform.position.y, 0)).normalized;
    }


    //更新地表力======================================================
    private void _UpdateGroundForce()
    {
        if (_TargetPlanet == null)
        {
            return;
        }
        // Contact radius: half the planet's X scale plus the player's height. It uses the same
        // padding as GetTargetPlanet.
        float r = _TargetPlanet.transform.localScale.x / 2f + m_kGamePlayer.m_Height;
        
        Vector3 playerPos = new Vector3(m_kGamePlayer.transform.position.x, m_kGamePlayer.transform.position.y, 0);

        Vector3 targetPos = new Vector3(_TargetPlanet.transform.position.x, _TargetPlanet.transform.position.y, 0);

        float distance = Vector3.Distance(targetPos, playerPos);

        // On contact, velocity is projected onto the tangent, which removes the radial part.
        // Example: with right = (1,0) and velocity (3,−4), the new velocity is (3,0), so the
        // player keeps sliding but stops sinking.
        if (distance <= r)
        {
            m_kGamePlayer.m_MoveMent.m_Physics.Velocity = m_kGamePlayer.transform.right * Vector3.Dot(m_kGamePlayer.transform.right, m_kGamePlayer.m_MoveMent.m_Physics.Velocity);

            m_kGamePlayer.m_MoveMent.m_Physics.Acceleration = Vector3.zero;
        }

        m_kGamePlayer.m_MoveMent.m_IsGround = distance <= r;

        // A grounded player gets an upward force equal to gravity, so standing still needs no
        // extra support.
        m_GroundForce = m_kGamePlayer.m_MoveMent.m_IsGround ? GRAVITY_VALUE : 0f;

        // The jump is added even when the player is not grounded, and it is consumed here,
        // whatever the grounded state.
        if (m_JumpForce != 0)
        {
            m_GroundForce += m_JumpForce;

            m_JumpForce = 0;
        }
    }
    //更新操作分==========================================================
    private void _UpdateControll(float fCurrentTime)
    {
        // Keyboard edges call the same handlers the dispatcher uses, with a null payload, so keys
        // and UI buttons share one code path.
        if (Input.GetKeyDown(KeyCode.A))
        {
            LeftDown(null);
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            LeftUp(null);
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            RightDown(null);
        }
        if (Input.GetKeyUp(KeyCode.D))
        {
            RightUp(null);
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            AddForce();
        }
        //===================================
        if (_LeftDown)
        {
            LeftMove(null);
        }
        if (_RightDown)
        {
            RightMove(null);
        }
        //============================

    }
    //火箭准备飞行==========================================
    public void AddForce()
    {
        // Stored rather than applied directly. It takes effect on the next _UpdateGroundForce.
        m_JumpForce = 800;
    }
    //向右转==================================必
    private bool RightUp(object _object)
    {
        // Zeroing the force on release matters, because RightMove only ever sets a nonzero value.
        // Without this line the last push would continue.
        m_RightForce = 0;
        
        _RightDown = false;

        return false;
    }
    //向左转=====================================必
    private bool LeftUp(object _object)
    {
        m_LeftForce = 0;

        _LeftDown =  false;

        return false;
    }
    //右转按下
    private bool RightDown(object _object)
    {
        _RightDown = true;

        return false;
    }
    //左转按下
    private bool LeftDown(object _object)
    {
        _LeftDown = true;

        return false;
    }
    //向右移动
    private bool RightMove(object _object)
    {
        // The sideways force is 5 on the ground and 3 in the air. The value is refreshed every
        // frame while the key is held.
        if (m_kGamePlayer.m_MoveMent.m_IsGround)
        {
            m_RightForce = 5;
        }
        else
        {
            m_RightForce = 3;
        }
        return false;
    }
    //向左移动
    private bool LeftMove(object _object)
    {
        // Same rule as RightMove: 5 on the ground, 3 in the air. If both keys are held on the
        // ground, the two forces cancel.
        if (m_kGamePlayer.m_MoveMent.m_IsGround)
        {
            m_LeftForce = 5;
        }
        else
        {
            m_LeftForce = 3;
        }
        return false;
    }
    //角色受伤
    private bool _PlayerHurt(object _object)
    {
        if (ClientAPP.Instance.m_kGamePlayer == null)
        {
            return false;
        }
        // The payload must be a boxed float. Unboxing a boxed int or double to float throws
        // InvalidCastException.
        float damageValue = (float)_object;

        ClientAPP.Instance.m_kGamePlayer.Hurt(damageValue);

        return false;
    }
    //角色死亡
    private bool _GameOver(object _object)
    {
        if (ClientAPP.Instance.m_kGamePlayer == null)
        {
            return false;
        }

        // Shows the finish view, then sets both flags. That stops input and physics, and it locks
        // out the play/pause toggle.
        UI_Manager.Instance.ShowUI(UI_PrefabNames.m_SwingGameFinishView);

        _IsInPause = true;

        _IsGameOver = true;

        return false;
    }
    //游戏开始
    private bool _GameBegin(object _object)
    {
        // Only checks the player. It changes no state in this class.
        if (ClientAPP.Instance.m_kGamePlayer == null)
        {
            return false;
        }
        return false;
    }
    //角色跳跃
    private bool _PlayerJump(object _object)
    {
        // Ignored while paused. Otherwise it has the same effect as pressing Space.
        if (ClientAPP.Instance.m_kGamePlayer == null || _IsInPause)
        {
            return false;
        }
        AddForce();
        return false;
    }
    //角色牵引下一节点
    private bool _PlayerConnect(object _object)
    {
        // No effect beyond the player and pause checks.
        if (ClientAPP.Instance.m_kGamePlayer == null || _IsInPause)
        {
            return false;
        }
        return false;
    }
    //绳子崩开
    private bool _PlayerBroken(object _object)
    {
        if (ClientAPP.Instance.m_kGamePlayer == null || _IsInPause)
        {
            return false;
        }
        return false;
    }
    //增加buffer
    private bool _PlayerAddBuffer(object _object)
    {
        if (ClientAPP.Instance.m_kGamePlayer == null )
        {
            return false;
        }
        // The payload must be a boxed int. If CreateBuffer returns null for an ID, the player is
        // left unchanged.
        int bufferID = (int)_object;

        LC_BufferBase buffer = LC_BufferManager.Instance.CreateBuffer(bufferID);

        if (buffer == null)
        {
            return false;
        }
        ClientAPP.Instance.m_kGamePlayer.AddBuffer(buffer);

        return false;
    }
    //游戏暂停与开始
    private bool _GamePlayOrPause(object _object)
    {
        if(ClientAPP.Instance.m_kGamePlayer == null || _IsGameOver)
        {
            return false;
        }
        // A plain toggle; after game over it does nothing, so the flag that _GameOver set stays.
        _IsInPause = !_IsInPause;

        return false;
    }

    private bool _GameExit(object _object)
    {
        // Switches to the City map with the city state type. It returns immediately after
        // requesting the change.
        LC_WorldManager.Instance.ChangeMap(SceneType.City, LC_StateFactory.StateType.StateType_Game_City);

        return false;
    }
 
}
