/*
 * Runs the rope-swing game mode as a state. StateStart resets all run data, spawns the player and
 * registers twelve event handlers, and StateEnd removes the same handlers and destroys everything
 * spawned. Each StateProcess frame adds gravity, a one-frame jump push, the rope pull and the
 * left/right push into one acceleration. It then advances the player and camera, and spawns, moves
 * and clears coins and fireballs around the new position. Input and game events only set flags or
 * player fields that the next frame reads, so no handler moves anything directly, and while paused
 * a frame returns at once.
 */
using System.Collections.Generic;
using UnityEngine;
/*-------------------------------------------//
 * 类名    ：LC_GameState_Gaming_Swing
 * 功能说明：荡绳游戏状态：绳子、金币、火球、道具
//-------------------------------------------*/
public class LC_GameState_Gaming_Swing : LC_StateBase
{
    /// <summary>
    /// Gap in x between coins, and also the x of the first coin after a reset.
    /// </summary>
    private float COIN_SPACE = 2f;

    private float FIREBALL_SPEED = 5f;

    /// <summary>
    /// A player below this y ends the run.
    /// </summary>
    private float FALL_DEAD_HEIGHT = -20f;

    public LC_SwingGamePlayer m_kGamePlayer = null;

    public List<Transform> m_CoinList = new List<Transform>();

    /// <summary>
    /// Coins already caught. Once in this set, a coin keeps flying to the player even after it
    /// leaves the eat range. Because it is a set, adding the same coin again on later frames is
    /// harmless.
    /// </summary>
    private HashSet<Transform> _EatCoinList = new HashSet<Transform>();

    public List<Transform> m_FireBallList = new List<Transform>();

    /// <summary>
    /// Parent of every spawned coin and fireball, so destroying it in StateEnd removes all of them
    /// at once.
    /// </summary>
    private GameObject _Root = null;

    /// <summary>
    /// The x where the next coin goes; it only grows, so each x gets exactly one coin.
    /// </summary>
    private float _NextCoinX = 0f;

    /// <summary>
    /// Seconds since the last fireball wave.
    /// </summary>
    private float _FireBallTime = 0f;

    /// <summary>
    /// Upward push queued by a jump; it is used by one frame and then cleared.
    /// </summary>
    private float m_JumpForce = 0f;

    /// <summary>
    /// Held-key flag set and cleared by the input events and read every frame, so the push lasts as
    /// long as the key is held.
    /// </summary>
    private bool _LeftDown = false;

    private bool _RightDown = false;

    /// <summary>
    /// Set by game over and toggled by play/pause; while true, frames do nothing, and connect and
    /// jump are ignored.
    /// </summary>
    private bool _IsInPause = false;

    public override void Init()
    {
        m_iStateType = (int)LC_StateFactory.StateType.StateType_Game_Gaming_Swing;
    }

    public override void StateStart(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime)
    {
        base.StateStart(kStateMachine, fCurrentTime, fDeltaTime);

        // The state object can run more than once, so every run value is reset here before the new
        // run begins.
        _IsInPause = false;
        _LeftDown = _RightDown = false;
        m_JumpForce = 0f;
        _NextCoinX = COIN_SPACE;
        _FireBallTime = 0f;
        m_CoinList.Clear();
        _EatCoinList.Clear();
        m_FireBallList.Clear();
        // Fresh root for this run; StateEnd destroys it.
        _Root = new GameObject("SwingRoot");

        UI_Manager.Instance.HideAllOpenUI();
        UI_Manager.Instance.ShowUI(UI_PrefabNames.m_SwingGamingView);

        m_kGamePlayer = LC_WorldManager.Instance.CreateGamePlayer(Vector3.zero) as LC_SwingGamePlayer;
        LC_Helper.SetCurrentCamerControll();
        ClientAPP.Instance.m_MainCamera.ReSet();

        // Each handler registered here is removed in StateEnd. Adding one here means adding its
        // UnRegister there too, or it would still fire after the state ends.
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Over, _GameOver);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Exit, _GameExit);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Game_PlayOrPause, _GamePlayOrPause);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Hurt, _PlayerHurt);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Jump, _PlayerJump);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Connect, _PlayerConnect);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Broken, _PlayerBroken);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Buffer, _PlayerAddBuffer);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Left_Down, _LeftDownHandler);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Left_Up, _LeftUpHandler);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Right_Down, _RightDownHandler);
        UT_EventDispatcher.Instance.RegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Right_Up, _RightUpHandler);
    }

    public override void StateEnd(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime)
    {
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Over, _GameOver);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_Exit, _GameExit);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Game_PlayOrPause, _GamePlayOrPause);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Hurt, _PlayerHurt);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Jump, _PlayerJump);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Connect, _PlayerConnect);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Broken, _PlayerBroken);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Buffer, _PlayerAddBuffer);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Left_Down, _LeftDownHandler);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Left_Up, _LeftUpHandler);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Right_Down, _RightDownHandler);
        UT_EventDispatcher.Instance.UnRegisterEvent(UT_EventDispatcher.EVENT_ID.Player_Right_Up, _RightUpHandler);

        // Destroying the root also destroys every coin and fireball under it, so the lists need no
        // walk.
        GameObject.Destroy(_Root);
        ClientAPP.Instance.m_kGamePlayer.DestoryVisibleData();
        ClientAPP.Instance.m_kGamePlayer = null;

        base.StateEnd(kStateMachine, fCurrentTime, fDeltaTime);
    }

    public override StateProcessResult StateProcess(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime, float fStateProcessTime)
    {
        base.StateProcess(kStateMachine, fCurrentTime, fDeltaTime, fStateProcessTime);

        if (_IsInPause)
        {
            // Paused frames still report that they can finish, but they skip all movement and
            // spawning.
            return StateProcessResult.PROCESS_CANFINISH;
        }
        Vector3 playerPos = m_kGamePlayer.transform.position;
        // Gravity is multiplied by mass here and divided by it below, so its acceleration is the
        // same for any mass. The jump push is not scaled, so a heavier player gets a smaller jump
        // acceleration.
        Vector3 force = Vector3.down * SwingConfig.SWING_GRAVITY_VALUE * m_kGamePlayer.m_Mass + Vector3.up * m_JumpForce;
        // Clearing here makes a jump a single-frame push; without it the player would keep rising.
        m_JumpForce = 0f;
        if (m_kGamePlayer.m_IsConnect)
        {
            // While hanging, adds a pull of fixed size toward the anchor, whatever the distance to
            // it.
            force += (m_kGamePlayer.m_Anchor - playerPos).normalized * SwingConfig.SWING_PLAYER_ROPE_CONNECT_FORCE;
        }
        // Holding both keys gives right force minus left force, which cancels only if the two
        // config values are equal.
        force += Vector3.right * ((_RightDown ? SwingConfig.SWING_PLAYER_RIGHT_MOVE_FORCE : 0f) - (_LeftDown ? SwingConfig.SWING_PLAYER_LEFT_MOVE_FORCE : 0f));
        m_kGamePlayer.m_MoveMent.m_Physics.Acceleration = force / m_kGamePlayer.m_Mass;
        m_kGamePlayer.UpdateLogic(fDeltaTime);
        // The camera is updated after the player moves, so it follows this frame's position.
        ClientAPP.Instance.m_MainCamera.OnUpdate(fDeltaTime);

        // Coins and fireballs are checked against the position after this frame's move.
        _UpdateCoin(fDeltaTime, m_kGamePlayer.transform.position);
        _UpdateFireBall(fDeltaTime, m_kGamePlayer.transform.position);
        // Game over pauses the state, so this event fires once rather than on every frame the
        // player stays low.
        if (m_kGamePlayer.transform.position.y < FALL_DEAD_HEIGHT)
        {
            UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_Over);
        }
        return StateProcessResult.PROCESS_CANFINISH;
    }

    /// <summary>
    /// Every spawned object hangs under _Root and is tracked in the given list; callers remove it
    /// from that list when they destroy it.
    /// </summary>
    private Transform _CreateObject(string name, Vector3 pos, List<Transform> list)
    {
        Transform t = new GameObject(name).transform;
        t.parent = _Root.transform;
        t.position = pos;
        list.Add(t);
        return t;
    }

    private void _UpdateCoin(float fDeltaTime, Vector3 playerPos)
    {
        // Fills coins up to a fixed distance ahead of the player. For example, with a create
        // distance of 10 and the player at x 0, coins go at 2, 4, 6 and 8.
        while (_NextCoinX < playerPos.x + SwingConfig.SWING_NEED_CREATE_COIN_DISTANCE)
        {
            _CreateObject("SwingCoin", new Vector3(_NextCoinX, Random.Range(-3f, 1f), 0f), m_CoinList);
            _NextCoinX += COIN_SPACE;
        }
        // Iterates a copy because coins are removed from m_CoinList inside the loop.
        foreach (var coin in m_CoinList.ToArray())
        {
            // A coin within the eat range flies to the player and is taken when it reaches it.
            if (Vector3.Distance(coin.position, playerPos) < m_kGamePlayer.GetEatRange())
            {
                _EatCoinList.Add(coin);
            }
            if (_EatCoinList.Contains(coin))
            {
                coin.position = Vector3.MoveTowards(coin.position, playerPos, SwingConfig.SWING_COIN_MOVE_SPEED * fDeltaTime);
                // A caught coin stays alive and keeps flying until it is within the destroy
                // distance.
                if (Vector3.Distance(coin.position, playerPos) > SwingConfig.SWING_NEED_EAT_DESTROY_COIN_DISTANCE)
                {
                    continue;
                }
                _EatCoinList.Remove(coin);
                m_kGamePlayer.m_Score += SwingConfig.SWING_ONE_COIN_SCORE;
                // A prop can drop only when a coin is actually taken, and its type comes from one
                // fresh roll.
                if (LC_Helper.GetRRTure(SwingConfig.SWING_PROP_DROP_PROBABILITY))
                {
                    UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Buffer, GetPropBufferID(Random.value));
                }
            }
            else if (playerPos.x - coin.position.x <= SwingConfig.SWING_NEED_DESTROY_COIN_DISTANCE)
            {
                // An uncaught coin stays until the player is more than the destroy distance past
                // it; coins ahead of the player give a negative gap and always stay.
                continue;
            }
            // Reached by a taken coin or by an uncaught coin left behind.
            m_CoinList.Remove(coin);
            GameObject.Destroy(coin.gameObject);
        }
    }

    // The four probability ranges split one roll between the props.
    public static int GetPropBufferID(float roll)
    {
        // The .y bounds are tested in order, so they act as rising cumulative limits. For example,
        // with bounds 0.25, 0.5 and 0.75, a roll of 0.6 gives Invincible and a roll of 0.9 gives
        // BloodPackage.
        if (roll < SwingConfig.SWING_CREATE_CHANGE_BIG_COIN_PROBABILITY.y)
        {
            return (int)LC_BufferBase.BufferType.EatDistanceBig;
        }
        if (roll < SwingConfig.SWING_CREATE_CHANGE_SMALL_COIN_PROBABILITY.y)
        {
            return (int)LC_BufferBase.BufferType.EatDistanceSmall;
        }
        if (roll < SwingConfig.SWING_CREATE_INVINCIBLE_COIN_PROBABILITY.y)
        {
            return (int)LC_BufferBase.BufferType.Invincible;
        }
        return (int)LC_BufferBase.BufferType.BloodPackage;
    }

    // Fireballs fall from above, ahead of the player.
    private void _UpdateFireBall(float fDeltaTime, Vector3 playerPos)
    {
        _FireBallTime += fDeltaTime;
        // The timer restarts at zero and drops any time past the interval.
        if (_FireBallTime >= SwingConfig.SWING_FIREBALL_CREATE_TIME_DIS)
        {
            _FireBallTime = 0f;
            for (int i = 0; i < SwingConfig.SWING_FIREBALL_CREATE_ONE_COUNT; i++)
            {
                // Each fireball starts 10 above the player, between 5 behind and 15 ahead in x.
                _CreateObject("SwingFireBall", new Vector3(playerPos.x + Random.Range(-5f, 15f), playerPos.y + 10f, 0f), m_FireBallList);
            }
        }
        foreach (var fireBall in m_FireBallList.ToArray())
        {
            fireBall.position += Vector3.down * FIREBALL_SPEED * fDeltaTime;
            bool isHit = Vector3.Distance(fireBall.position, playerPos) < SwingConfig.SWING_FIREBALL_CHECK_RANGE;
            // Fireballs fall 5 units per second, so one spawned 10 above a still player is dropped
            // after falling 25, that is 5 seconds, if it never hits.
            if (isHit || fireBall.position.y < playerPos.y - 15f)
            {
                m_FireBallList.Remove(fireBall);
                GameObject.Destroy(fireBall.gameObject);
            }
            if (isHit)
            {
                // Damage goes through the Player_Hurt event, which _PlayerHurt handles.
                UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Hurt, SwingConfig.SWING_FIREBALL_HURT_DAMAGE);
            }
        }
    }

    private bool _PlayerConnect(object _object)
    {
        if (_IsInPause)
        {
            return false;
        }
        // The anchor sits at a fixed offset from where the player is now, and the rope length is
        // that offset's length.
        m_kGamePlayer.m_Anchor = m_kGamePlayer.transform.position + new Vector3(SwingConfig.SWING_CONNECT_X_OFFSET, SwingConfig.SWING_CONNECT_Y_OFFSET, 0f);
        m_kGamePlayer.m_RopeLength = Vector3.Distance(m_kGamePlayer.m_Anchor, m_kGamePlayer.transform.position);
        m_kGamePlayer.m_IsConnect = true;
        // Hanging again restores all jumps.
        m_kGamePlayer.m_JumpCount = 0;
        return false;
    }

    private bool _PlayerBroken(object _object)
    {
        // Unlike connect, this is not ignored while paused.
        m_kGamePlayer.m_IsConnect = false;
        return false;
    }

    // A jump lets go of the rope; the jumps run out until the player hangs again.
    private bool _PlayerJump(object _object)
    {
        // For example, with a maximum of 2, a third jump before hanging again does nothing.
        if (_IsInPause || m_kGamePlayer.m_JumpCount >= SwingConfig.SWING_PLAYER_MAX_JUMP_COUNT)
        {
            return false;
        }
        m_kGamePlayer.m_JumpCount++;
        m_kGamePlayer.m_IsConnect = false;
        // This only queues the push; the next StateProcess frame applies it.
        m_JumpForce = SwingConfig.SWING_PLAYER_JUMP_FORCE;
        return false;
    }

    private bool _LeftDownHandler(object _object)
    {
        _LeftDown = true;
        return false;
    }

    private bool _LeftUpHandler(object _object)
    {
        _LeftDown = false;
        return false;
    }

    private bool _RightDownHandler(object _object)
    {
        _RightDown = true;
        return false;
    }

    private bool _RightUpHandler(object _object)
    {
        _RightDown = false;
        return false;
    }

    private bool _PlayerHurt(object _object)
    {
        // The event argument must be a boxed float; an int or any other type throws
        // InvalidCastException when unboxed.
        m_kGamePlayer.Hurt((float)_object);
        return false;
    }

    private bool _PlayerAddBuffer(object _object)
    {
        // The argument must be a boxed int buffer type, as GetPropBufferID returns; a null buffer
        // is skipped.
        LC_BufferBase buffer = LC_BufferManager.Instance.CreateBuffer((int)_object);
        if (buffer != null)
        {
            m_kGamePlayer.AddBuffer(buffer);
        }
        return false;
    }

    private bool _GameOver(object _object)
    {
        // Pausing stops the frame loop, which also keeps the fall check from firing again.
        _IsInPause = true;
        UI_Manager.Instance.ShowUI(UI_PrefabNames.m_SwingGameFinishView);
        return false;
    }

    private bool _GamePlayOrPause(object _object)
    {
        // Toggles, so the same event both pauses and resumes.
        _IsInPause = !_IsInPause;
        return false;
    }

    private bool _GameExit(object _object)
    {
        // Leaving goes through a map change to the city state; this handler touches none of this
        // state's data.
        LC_WorldManager.Instance.ChangeMap(SceneType.City, LC_StateFactory.StateType.StateType_Game_City);
        return false;
    }
}
