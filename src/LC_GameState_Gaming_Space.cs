/*
 * Runs a space shooter as one state. StateStart loads config, clears bullets and enemies, places
 * the player under PlayRoot, draws an ellipse of marker images, loads four curve paths into
 * SpaceConfig, starts music and subscribes nine dispatcher events. StateEnd removes the
 * subscriptions and clears the same objects. The state starts paused until a Game_Begin event,
 * after which Game_PlayOrPause toggles both the pause flag and Time.timeScale. While unpaused,
 * each frame maps the Space key to an energy-wave event and updates the player, the bullets and
 * the enemies, in that order.
 */
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_GameState_Gaming_Space
 * 功能说明：太空戎机状态
 * 
//-------------------------------------------*/
public class LC_GameState_Gaming_Space : LC_StateBase
{
    public LC_GameState_Gaming_Space()
    {
        
    }
    //==========================
    private bool _IsInPause = false;
    /// <summary>
    /// Read-only view of the pause flag; only the event handlers here change it.
    /// </summary>
    public bool m_IsInPause
    {
        get { return _IsInPause; }
    }

    /// <summary>
    /// False until Game_Begin arrives. While false, play/pause toggles are ignored.
    /// </summary>
    private bool _IsBegin = false;

    public LC_SpaceGamePlayer m_GamePlayer = null;

    /// <summary>
    /// Parent of the player and the ellipse markers. Clicks are also converted into its rectangle
    /// space, so marker and shot positions share one coordinate space.
    /// </summary>
    private Transform _PlayNode = null;

    private Camera _UICamera = null;

    private BSAndC _RenderEffect = null;

    private Transform _Flag_Image = null;

    #region  继承方法
    public override void Init()
    {       
            m_iStateType = (int)LC_StateFactory.StateType.StateType_Game_Gaming_Space;
    }
    
    public override void StateStart(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime)
    {
        base.StateStart(kStateMachine, fCurrentTime, fDeltaTime);

        // Loaded first, because the ellipse size and the curve path lists used below live in
        // SpaceConfig.
        SpaceConfig.InitConfig(GameConfig.m_CurrenetConfigKey);

        UI_Manager.Instance.HideAllUI(string.Empty);

        UI_Manager.Instance.ShowUI(UI_PrefabNames.m_SpaceGamingView);

        LC_SpaceBulletManager.Instance.CleanBullet();

        LC_SpaceEnemyManager.Instance.CleanEnemy();

        LC_WorldManager.Instance.CreateGamePlayer(new Vector3(0f,0f,0f));

        LC_Helper.SetCurrentCamerControll();

        m_GamePlayer = ClientAPP.Instance.m_kGamePlayer as LC_SpaceGamePlayer;

        _PlayNode = GameObject.Find("PlayRoot").transform;

        LC_Helper.CleanNode(_PlayNode);

        // Setting parent keeps the world transform. Local scale and position are therefore reset
        // after reparenting, which puts the player at PlayRoot's origin at unit scale.
        m_GamePlayer.transform.parent = _PlayNode;

        m_GamePlayer.transform.localScale = Vector3.one ;

        m_GamePlayer.transform.localPosition = Vector3.zero ;

        LC_Helper.SetActive(m_GamePlayer.gameObject, true);

        // Camera passed to the screen-to-local conversion in the shoot handlers.
        _UICamera = GameObject.Find("UICamera").GetComponent<Camera>();

        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Camera_Play_Effect, null);

        // The marker template is a sibling of PlayRoot. It must be found before _ShowOval,
        // which clones it.
        _Flag_Image = _PlayNode.parent.Find("FlagOvalImage");

        _ShowOval();

        _InitCurvePath();

        ClientAPP.Instance.m_MainCamera.ReSet();
        
        // Starts paused and not begun. Only _GameBegin releases both.
        _IsInPause = true;

        _IsBegin = false;

        // Resets time in case an earlier paused session left timeScale at 0. Otherwise the first
        // frames would not advance.
        Time.timeScale = 1;

        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Over, _GameOver);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Exit, _GameExit);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_PlayOrPause, _GamePlayOrPause);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Begin, _GameBegin);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Space_Player_Shoot, Space_Player_Shoot);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Space_Player_Drag_Shoot, Space_Player_Drag_Shoot);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Space_Player_Energy_Wave, Space_Player_Energy_Wave);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Score, Player_Add_Score);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Space_Player_Energy_Add, Space_Player_Energy_Add);

        UT_AudioManager.Instance.StopAll();
        // Random.Range with int arguments excludes the upper bound, so the suffix is 1, 2 or 3.
        UT_AudioManager.Instance.PlayBGM("space_bg"+Random.Range(1,4));

        LC_Helper.ChangeOrientation(ScreenOrientation.LandscapeLeft);
    }
    //初始化，移动轨迹
    private void _InitCurvePath()
    {
        // The four lists belong to SpaceConfig and survive between runs. Clearing them first stops
        // a second StateStart from appending duplicate points.
        SpaceConfig.m_CurvePath1.Clear();

        SpaceConfig.m_CurvePath2.Clear();

        SpaceConfig.m_CurvePath3.Clear();

        SpaceConfig.m_CurvePath4.Clear();

        Transform path1 = GameObject.Find("Path1").transform;
        for (int i = 0; i < path1.childCount; i ++)
        {
            Transform curve = path1.GetChild(i);

            // Each path is the local positions of its children, in child order. The same pattern
            // repeats for Path2 to Path4.
            SpaceConfig.m_CurvePath1.Add(curve.transform.localPosition);
        }
        Transform path2 = GameObject.Find("Path2").transform;
        for (int i = 0; i < path2.childCount; i++)
        {
            Transform curve = path2.GetChild(i);

            SpaceConfig.m_CurvePath2.Add(curve.transform.localPosition);
        }
        Transform path3 = GameObject.Find("Path3").transform;
        for (int i = 0; i < path3.childCount; i++)
        {
            Transform curve = path3.GetChild(i);

            SpaceConfig.m_CurvePath3.Add(curve.transform.localPosition);
        }
        Transform path4 = GameObject.Find("Path4").transform;
        for (int i = 0; i < path4.childCount; i++)
        {
            Transform curve = path4.GetChild(i);

            SpaceConfig.m_CurvePath4.Add(curve.transform.localPosition);
        }
    }

    /// <summary>
    /// Clears bullets and enemies before unsubscribing. The player is destroyed only if one still
    /// exists, because the global reference may already be null.
    /// </summary>
    public override void StateEnd(LC_StateMachineBase kStateMachine, float fCurrenTime, float fDeltaTime)
    {
        //=========================================
        LC_SpaceBulletManager.Instance.CleanBullet();
        
        LC_SpaceEnemyManager.Instance.CleanEnemy();

        //===========================================
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Over, _GameOver);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Exit, _GameExit);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_PlayOrPause, _GamePlayOrPause);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Begin, _GameBegin);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Space_Player_Shoot, Space_Player_Shoot);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Space_Player_Drag_Shoot, Space_Player_Drag_Shoot);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Space_Player_Energy_Wave, Space_Player_Energy_Wave);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Score, Player_Add_Score);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Space_Player_Energy_Add, Space_Player_Energy_Add);

        if(ClientAPP.Instance.m_kGamePlayer != null)
        {
            ClientAPP.Instance.m_kGamePlayer.DestoryVisibleData();

            ClientAPP.Instance.m_kGamePlayer = null;
        }

        UT_AudioManager.Instance.StopAll();

        //===========================================
        base.StateEnd(kStateMachine, fCurrenTime, fDeltaTime);
    }

    public override StateProcessResult StateProcess(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime, float fStateProcessTime)
    {
        base.StateProcess(kStateMachine, fCurrentTime, fDeltaTime, fStateProcessTime);

        // Pausing skips both the keyboard check and all manager updates. It works together with
        // timeScale 0, which is set by _GamePlayOrPause.
        if (!_IsInPause)
        {
            _UpdateControll(fCurrentTime);

            _UpdateGameLogic(fDeltaTime);
        }
        return StateProcessResult.PROCESS_CANFINISH;
    }
    #endregion 关键方法

    private void _UpdateControll(float fCurrentTime)
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Raises the event instead of calling the handler, so the key and any skill button go
            // through the same listener.
            UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Space_Player_Energy_Wave, null);
        }
    }
    private void _UpdateGameLogic(float fDeltaTime)
    {
        // The player is updated before bullets and enemies within each frame.
        ClientAPP.Instance.m_kGamePlayer.UpdateLogic(fDeltaTime);

        LC_SpaceBulletManager.Instance.OnUpdate(fDeltaTime);

        LC_SpaceEnemyManager.Instance.OnUpdate(fDeltaTime);
    }

    private bool _GameOver(object _object)
    {
        if (ClientAPP.Instance.m_kGamePlayer == null)
        {
            return false;
        }

        // Stops logic updates but leaves _IsBegin and timeScale unchanged. It then shows the
        // finish view, pauses music, plays the game-over sound and fires the camera death effect.
        _IsInPause = true;

        UI_Manager.Instance.ShowUI(UI_PrefabNames.m_SpaceGameFinishView);

        UT_AudioManager.Instance.PauseCurrentBgm();

        UT_AudioManager.Instance.Play(UT_AudioManager.AudioChannelType.ACT_DEFAULT, "space_gameover");

        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Camera_Dead_Effect, null);
       
        return false;
    }

    private bool _GameExit(object _object)
    {
        LC_WorldManager.Instance.ChangeMap(SceneType.City, LC_StateFactory.StateType.StateType_Game_City);
        
        return false;
    }

    private bool _GamePlayOrPause(object _object)
    {
        if (ClientAPP.Instance.m_kGamePlayer == null || !_IsBegin)
        {
            return false;
        }

        // Flips the flag and keeps Time.timeScale in step with it: 0 while paused and 1 while
        // running.
        _IsInPause = !_IsInPause;

        Time.timeScale = _IsInPause ? 0 : 1;

        return false;
    }

    private void _ShowOval()
    {
        // Places markers on the ellipse x²/a² + y²/b² = 1, using y = √(b² − b²x²/a²) at each x
        // step. Example with a = 30 and b = 20: x runs −30, −20, …, 30, which gives 7 columns and
        // 14 markers. At x = 0 the markers sit at y = ±20, and at x = ±30 the two markers coincide
        // at y = 0.
        float oval_a = SpaceConfig.SPACE_PLAYER_IN_OVAL_A;
        float oval_b = SpaceConfig.SPACE_PLAYER_IN_OVAL_B;

        float step = 10f;
        for (float x = -oval_a; x <= oval_a; x += step)
        {
            float yA = Mathf.Sqrt(oval_b * oval_b - (oval_b * oval_b * x * x) / (oval_a * oval_a));
            // Each x produces two clones of the template, one above and one below the axis. Both
            // are parented to PlayRoot at one-tenth scale.
            Transform Flag_image = GameObject.Instantiate(_Flag_Image);
            Flag_image.transform.parent = _PlayNode;
            Flag_image.transform.localScale = Vector3.one * 0.1f;
            Flag_image.transform.localPosition = new Vector3(x, yA, 0);
            LC_Helper.SetActive(Flag_image.gameObject, true);
           
             Flag_image = GameObject.Instantiate(_Flag_Image);
            Flag_image.transform.parent = _PlayNode;
            Flag_image.transform.localScale = Vector3.one * 0.1f;
            Flag_image.transform.localPosition = new Vector3(x, -yA, 0);
            LC_Helper.SetActive(Flag_image.gameObject, true);
           
        }
    }

    private bool _GameBegin(object _object)
    {
        if (ClientAPP.Instance.m_kGamePlayer == null)
        {
            return false;
        }

        _IsInPause = false;

        _IsBegin = true;

        UT_AudioManager.Instance.Play(UT_AudioManager.AudioChannelType.ACT_DEFAULT,"space_play");

        return false;
    }

    //=========操作监听==========
    private bool Space_Player_Drag_Shoot(object _object)
    {
        if (m_GamePlayer == null)
        {
            return false;
        }
        Vector2 pos;
        // Converts the mouse's screen position into PlayRoot's local rectangle space through the
        // UI camera, so the shot target matches the space of the player and the markers.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_PlayNode as RectTransform, Input.mousePosition, _UICamera, out pos);

        m_GamePlayer.Shoot(pos);
        
        return false;
    }
    //点击屏幕发射子弹
    private bool Space_Player_Shoot(object _object)
    {
        if (m_GamePlayer == null)
        {
            return false;
        }
        Vector2 pos;
        // Same conversion and shot as the drag handler. Tap and drag produce identical shots.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_PlayNode as RectTransform, Input.mousePosition, _UICamera, out pos);

        m_GamePlayer.Shoot(pos);

        return false;
    }
    //点击技能按钮放出能量波
    private bool Space_Player_Energy_Wave(object _object)
    {
        // Triggers the player's wave and plays the skill sound. It does not check pause, so a UI
        // event can fire it while paused.
        m_GamePlayer.EnergyWave();

        UT_AudioManager.Instance.Play(UT_AudioManager.AudioChannelType.ACT_DEFAULT, "space_skill");
        return false;
    }

    private bool Space_Player_Energy_Add(object _object)
    {
        // No effect beyond the player check.
        if (m_GamePlayer == null)
        {
            return false;
        }

        return false;
    }
    //增加分数
    private bool Player_Add_Score(object _object)
    {
        if (m_GamePlayer == null)
        {
            return false;
        }
        // Adds exactly one point per event; the payload is ignored.
        m_GamePlayer.m_Score++;

        return false;
    }
}
