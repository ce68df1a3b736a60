/*
 * Drives the rope-swing game from the hub through its gaming view's buttons. Instead of waiting
 * for the level to spawn coins and fireballs, the tests build bare objects on the player and add
 * them to the game's own lists. They also check the jump limit, that the invincible prop blocks
 * hurt, and which prop each random roll picks.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SwingTests : GameTest
{
    public SwingTests()
    {
        StartFromHub(v => v.OnBtnSwingClick());
    }

    private static LC_GameState_Gaming_Swing Swing => (LC_GameState_Gaming_Swing)ClientAPP.Instance.m_kGameStateMachine.m_CurrentState;
    private static LC_SwingGamePlayer Player => Swing.m_kGamePlayer;

    /// <summary>
    /// Creates an empty GameObject with the given name at the player's position and adds it to a
    /// game list, so the next frame should find it touching the player.
    /// </summary>
    private static void PutOnPlayer(string name, List<Transform> list)
    {
        var t = new GameObject(name).transform;
        t.position = Player.transform.position;
        list.Add(t);
    }

    [Fact]
    public void RopeSwingsForwardCoinsScoreAndFireballsEndTheRound()
    {
        View<UI_SwingGamingView>().OnBtnConnectClick();
        Frames(30);
        Assert.True(Player.transform.position.x > 0.5f);
        // The player must stay within the rope length of the anchor, with a 0.01 tolerance.
        Assert.InRange(Vector3.Distance(Player.transform.position, Player.m_Anchor), 0f, Player.m_RopeLength + 0.01f);
        int score = Player.m_Score;
        PutOnPlayer("SwingCoin", Swing.m_CoinList);
        Frames(1);
        Assert.True(Player.m_Score >= score + SwingConfig.SWING_ONE_COIN_SCORE);
        // Adds one fireball a frame, for up to the maximum HP in frames, until the finish view
        // opens.
        for (int i = 0; i < SwingConfig.SWING_PLAYER_MAX_HP_VALUE && View<UI_SwingGameFinishView>() == null; i++)
        {
            PutOnPlayer("SwingFireBall", Swing.m_FireBallList);
            Frames(1);
        }
        Assert.NotNull(View<UI_SwingGameFinishView>());
        View<UI_SwingGameFinishView>().OnBtnNextRoundClick();
        Assert.Equal(SwingConfig.SWING_PLAYER_MAX_HP_VALUE, Player.m_HP);
        Assert.Null(View<UI_SwingGameFinishView>());
    }

    [Fact]
    public void JumpsRunOutUntilThePlayerHangsAgain()
    {
        // Uses up every allowed jump. The extra jump that follows must not raise the vertical
        // velocity, which is lower a frame later.
        for (int i = 0; i < SwingConfig.SWING_PLAYER_MAX_JUMP_COUNT; i++) View<UI_SwingGamingView>().OnBtnJumpClick();
        Frames(1);
        float velocity = Player.m_MoveMent.m_Physics.Velocity.y;
        View<UI_SwingGamingView>().OnBtnJumpClick();
        Frames(1);
        Assert.True(Player.m_MoveMent.m_Physics.Velocity.y < velocity);
        // Connecting the rope resets the jumps: one jump afterwards counts as 1 and lets go of the
        // rope.
        View<UI_SwingGamingView>().OnBtnConnectClick();
        View<UI_SwingGamingView>().OnBtnJumpClick();
        Assert.Equal(1, Player.m_JumpCount);
        Assert.False(Player.m_IsConnect);
    }

    [Fact]
    public void InvinciblePlayerIgnoresHurt()
    {
        // A roll of 0.6 picks the invincible prop, as the theory below also checks.
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Buffer, LC_GameState_Gaming_Swing.GetPropBufferID(0.6f));
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Hurt, 5f);
        Assert.Equal(SwingConfig.SWING_PLAYER_MAX_HP_VALUE, Player.m_HP);
    }

    /// <summary>
    /// Each roll is a value the test expects to fall inside that prop's range.
    /// </summary>
    [Theory]
    [InlineData(0.1f, LC_BufferBase.BufferType.EatDistanceBig)]
    [InlineData(0.3f, LC_BufferBase.BufferType.EatDistanceSmall)]
    [InlineData(0.6f, LC_BufferBase.BufferType.Invincible)]
    [InlineData(0.9f, LC_BufferBase.BufferType.BloodPackage)]
    public void EachRangePicksItsProp(float roll, LC_BufferBase.BufferType prop)
    {
        Assert.Equal((int)prop, LC_GameState_Gaming_Swing.GetPropBufferID(roll));
    }
}
