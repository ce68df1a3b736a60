/*
 * Runs the Peas game as a state on the PeasRoot object: StateStart clears it, lays out a grid of
 * PeasPlayNode cells, places the player on the middle cell, scatters walls and hands the cells to
 * the gold and enemy managers. Each unpaused frame StateProcess sends a left click as a move
 * target, swaps some walls on a timer and updates the player, gold and enemies. Walls are tracked
 * twice, as objects in m_ObstacleList and as Obstacle cells in m_AllPlayNodes, and both helpers
 * change the two together.
 */
using System.Collections.Generic;
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_GameState_Gaming_Peas
 * 功能说明：吃豆人游戏状态：地图、墙壁、金币、敌机
//-------------------------------------------*/
public class LC_GameState_Gaming_Peas : LC_StateBase
{
    /// <summary>
    /// Grid spacing in PeasRoot's local units.
    /// </summary>
    private float NODE_SIZE = 60f;

    public List<PeasPlayNode> m_AllPlayNodes = new List<PeasPlayNode>();

    public List<LC_PeasObstacleBase> m_ObstacleList = new List<LC_PeasObstacleBase>();

    private LC_PeasGamePlayer _kGamePlayer = null;

    private RectTransform _PlayNode = null;

    private float _ObstacleTime = 0f;

    private bool _IsInPause = false;

    public override void Init()
    {
        m_iStateType = (int)LC_StateFactory.StateType.StateType_Game_Gaming_Peas;
    }

    public override void StateStart(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime)
    {
        base.StateStart(kStateMachine, fCurrentTime, fDeltaTime);

        _IsInPause = false;

        _ObstacleTime = 0f;

        UI_Manager.Instance.HideAllOpenUI();

        UI_Manager.Instance.ShowUI(UI_PrefabNames.m_PeasGamingView);

        _PlayNode = GameObject.Find("PeasRoot").transform as RectTransform;

        LC_Helper.CleanNode(_PlayNode);

        m_AllPlayNodes.Clear();
        m_ObstacleList.Clear();
        // Cells are added row by row, so a cell's list index is y times X_MAX_COUNT plus x.
        for (int y = 0; y < PeasConfig.Y_MAX_COUNT; y++)
        {
            for (int x = 0; x < PeasConfig.X_MAX_COUNT; x++)
            {
                // Grid Y grows downward.
                Vector3 pos = new Vector3((x - (PeasConfig.X_MAX_COUNT - 1) / 2f) * NODE_SIZE, ((PeasConfig.Y_MAX_COUNT - 1) / 2f - y) * NODE_SIZE, 0f);
                m_AllPlayNodes.Add(new PeasPlayNode(x, y, pos));
            }
        }

        _kGamePlayer = LC_WorldManager.Instance.CreateGamePlayer(Vector3.zero) as LC_PeasGamePlayer;
        _kGamePlayer.transform.parent = _PlayNode;
        // Integer halves pick the middle cell; with an even count such as 10, index 5 lies just
        // past the centre, at +30 for x.
        _kGamePlayer.transform.localPosition = LC_Helper.GetPeasPlayNodeByXY(PeasConfig.X_MAX_COUNT / 2, PeasConfig.Y_MAX_COUNT / 2, m_AllPlayNodes).m_Position;
        _kGamePlayer.SetAllPlayNode(m_AllPlayNodes);

        // Walls come after the player is placed, since _CreateObstacle keeps the player's cell
        // free, and before the managers get the cells, which then already carry the Obstacle type.
        _CreateObstacle(PeasConfig.PEAS_CREATE_OBSTACLE_COUNT);

        LC_PeasGoldManager.Instance.Clean();
        LC_PeasEnemyManager.Instance.Clean();
        LC_PeasGoldManager.Instance.InitGoldNode(m_AllPlayNodes);
        LC_PeasEnemyManager.Instance.InitEnemyNode(m_AllPlayNodes);

        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Over, _GameOver);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Exit, _GameExit);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Score, _PlayerAddScore);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Enemy_Score, _PlayerAddEnemyScore);
    }

    public override void StateEnd(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime)
    {
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Over, _GameOver);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Exit, _GameExit);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Score, _PlayerAddScore);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Enemy_Score, _PlayerAddEnemyScore);

        LC_PeasGoldManager.Instance.Clean();
        LC_PeasEnemyManager.Instance.Clean();
        // The player and the walls were parented to PeasRoot, which CleanNode is given here.
        LC_Helper.CleanNode(_PlayNode);
        ClientAPP.Instance.m_kGamePlayer = null;

        base.StateEnd(kStateMachine, fCurrentTime, fDeltaTime);
    }

    public override StateProcessResult StateProcess(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime, float fStateProcessTime)
    {
        base.StateProcess(kStateMachine, fCurrentTime, fDeltaTime, fStateProcessTime);

        if (_IsInPause)
        {
            return StateProcessResult.PROCESS_CANFINISH;
        }
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 pos;
            // A null camera maps screen points for a Screen Space Overlay canvas; the point comes
            // out in PeasRoot's local space, like the cell positions.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(_PlayNode, Input.mousePosition, null, out pos);
            _kGamePlayer.Move(pos);
        }
        _ObstacleTime += fDeltaTime;
        if (_ObstacleTime >= PeasConfig.PEAS_CREATE_OBSTACLE_CHANGE_TIME)
        {
            // The timer restarts at zero, dropping any time past the threshold.
            _ObstacleTime = 0f;
            _ChangeObstacle();
        }
        _kGamePlayer.UpdateLogic(fDeltaTime);
        LC_PeasGoldManager.Instance.OnUpdate(fDeltaTime);
        LC_PeasEnemyManager.Instance.OnUpdate(fDeltaTime);
        return StateProcessResult.PROCESS_CANFINISH;
    }

    // Walls go on empty cells, never under the player.
    private void _CreateObstacle(int count)
    {
        PeasPlayNode playerNode = _kGamePlayer.GetCurrentPeasPlayNode(m_AllPlayNodes);
        List<PeasPlayNode> freeNodes = LC_Helper.GetPeasPlayNodesByType(PeasNodeType.None, m_AllPlayNodes);
        freeNodes.Remove(playerNode);
        // Stops early when free cells run out, so fewer than count walls may appear.
        for (int i = 0; i < count && freeNodes.Count > 0; i++)
        {
            PeasPlayNode node = freeNodes[Random.Range(0, freeNodes.Count)];
            freeNodes.Remove(node);
            node.m_NodeType = PeasNodeType.Obstacle;

            GameObject go = GameObject.Instantiate(Resources.Load("LC_PeasObstacleBase") as GameObject);
            go.transform.parent = _PlayNode;
            go.transform.localPosition = node.m_Position;
            LC_PeasObstacleBase kObstacle = go.GetComponent<LC_PeasObstacleBase>();
            kObstacle.Init();
            kObstacle.InitObstacle(node.m_X, node.m_Y);
            m_ObstacleList.Add(kObstacle);
        }
    }

    private void _ChangeObstacle()
    {
        // The int overload excludes the maximum, hence the + 1: with (2, 4) the count is 2, 3 or
        // 4.
        int count = Random.Range((int)PeasConfig.PEAS_CREATE_OBSTACLE_CHANGE_COUNT.x, (int)PeasConfig.PEAS_CREATE_OBSTACLE_CHANGE_COUNT.y + 1);
        for (int i = 0; i < count && m_ObstacleList.Count > 0; i++)
        {
            LC_PeasObstacleBase kObstacle = m_ObstacleList[Random.Range(0, m_ObstacleList.Count)];
            m_ObstacleList.Remove(kObstacle);
            LC_Helper.GetPeasPlayNodeByXY(kObstacle.m_X, kObstacle.m_Y, m_AllPlayNodes).m_NodeType = PeasNodeType.None;
            kObstacle.PlayDestroyEffect();
        }
        // Count new walls are made even if fewer were removed, and they may land on the cells just
        // freed.
        _CreateObstacle(count);
    }

    private bool _PlayerAddScore(object _object)
    {
        // The event value must be a boxed int.
        _kGamePlayer.m_Score += (int)_object;
        return false;
    }

    private bool _PlayerAddEnemyScore(object _object)
    {
        _kGamePlayer.m_EatEnemyCount += (int)_object;
        return false;
    }

    private bool _GameOver(object _object)
    {
        _IsInPause = true;
        UI_Manager.Instance.ShowUI(UI_PrefabNames.m_PeasGameFinishView);
        return false;
    }

    private bool _GameExit(object _object)
    {
        LC_WorldManager.Instance.ChangeMap(SceneType.City, LC_StateFactory.StateType.StateType_Game_City);
        return false;
    }
}
