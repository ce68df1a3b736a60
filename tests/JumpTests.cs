/*
 * Drives the jump game, which is started from the hub, through the keyboard. Holding Space charges
 * a jump, and the number of frames it is held is worked out so the player lands on a chosen
 * platform or falls short of it. The tests check the score and its text, the best score in
 * JumpConfig, the cap on charge time, and that a paused game ignores input.
 */
using UnityEngine;
using Xunit;

public class JumpTests : GameTest
{
    public JumpTests()
    {
        StartFromHub(v => v.OnBtnJumpClick());
    }

    private static LC_JumpGamePlayer Player => (LC_JumpGamePlayer)ClientAPP.Instance.m_kGamePlayer;
    private static LC_GameState_Gaming_JumpToJump Jump => (LC_GameState_Gaming_JumpToJump)ClientAPP.Instance.m_kGameStateMachine.m_CurrentState;

    /// <summary>
    /// Holds Space for frames + 1 frames, then releases it and lets 40 more frames pass so the jump
    /// plays out before the caller asserts.
    /// </summary>
    private static void Charge(int frames)
    {
        Input.Press(KeyCode.Space);
        Frames(frames + 1);
        Input.Release(KeyCode.Space);
        Frames(40);
    }

    /// <summary>
    /// Converts the x distance to the target into frames, taking 60 frames a second as the 60f
    /// assumes. The force comes from the platform the player is standing on, not the target.
    /// Example: a distance of 3 and a force of 6 give 0.5 s, which rounds to 30 frames.
    /// </summary>
    private static int FramesTo(Transform platform)
    {
        float force = Jump.m_Platforms[Jump.m_PlatformIndex].name == "RedPlatform" ? JumpConfig.JUMP_RED_JUMP_FORCE : JumpConfig.JUMP_JUMP_FORCE;
        return (int)System.Math.Round((platform.position.x - Player.transform.position.x) / force * 60f);
    }

    [Fact]
    public void LandingScoresAndAMissEndsTheRoundWithABestScore()
    {
        Charge(FramesTo(Jump.m_Platforms[1]));
        Assert.Equal(1, Jump.m_PlatformIndex);
        Assert.True(Player.m_Score > 0);
        Assert.Equal("Score: " + Player.m_Score, View<UI_JumpGamingView>().m_TextScore.text);
        // Half the needed charge makes the player fall short, and the test expects that miss to
        // end the round with the score stored as the best.
        Charge(FramesTo(Jump.m_Platforms[2]) / 2);
        Assert.NotNull(View<UI_JumpGameFinishView>());
        Assert.Equal(Player.m_Score, JumpConfig.m_JumpMaxScore);
        View<UI_JumpGameFinishView>().OnGGClick();
        Assert.Equal(0, Player.m_Score);
    }

    [Fact]
    public void ChargeStopsAtTheMaximum()
    {
        Input.Press(KeyCode.Space);
        Frames(60 * 3);
        Assert.Equal(JumpConfig.JUMP_MAX_PREE_TIME, Jump.m_ChargeTime);
    }

    [Fact]
    public void PausedInputDoesNothing()
    {
        View<UI_JumpGamingView>().OnBtnPauseClick();
        Charge(30);
        Assert.Equal(Vector3.zero, Player.transform.position);
        Assert.True(Jump.m_ChargeTime < 0f);
    }

    [Fact]
    public void BestScoreIsNeverLowered()
    {
        JumpConfig.m_JumpMaxScore = 1000;
        // A deliberate miss from the first jump; the preset 1000 must outlast the lower round
        // score.
        Charge(FramesTo(Jump.m_Platforms[1]) / 2);
        Assert.NotNull(View<UI_JumpGameFinishView>());
        Assert.Equal(1000, JumpConfig.m_JumpMaxScore);
    }
}
