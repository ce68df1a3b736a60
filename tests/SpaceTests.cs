/*
 * Drives the space shooter after its Start button has been pressed. Enemies spawn over time and a
 * mouse click on one shoots it. An enemy that reaches the player ends the round with a greyed-out
 * screen, opening the settings view freezes play, and Space fires an energy wave that has a
 * cooldown.
 */
using UnityEngine;
using Xunit;

public class SpaceTests : GameTest
{
    public SpaceTests()
    {
        StartFromHub(v => v.OnBtnSpaceClick());
        View<UI_SpaceGamingView>().OnBtnStartClick();
    }

    private static LC_SpaceGamePlayer Player => (LC_SpaceGamePlayer)ClientAPP.Instance.m_kGamePlayer;

    private static void WaitForEnemy()
    {
        // Polls for up to 300 frames for the first enemy to spawn, then fails if none has
        // appeared.
        for (int i = 0; i < 300 && LC_SpaceEnemyManager.Instance.m_EnemyList.Count == 0; i++) Frames(1);
        Assert.NotEmpty(LC_SpaceEnemyManager.Instance.m_EnemyList);
    }

    [Fact]
    public void ShootingAnEnemyScoresAndAnEnemyReachingThePlayerEndsTheRound()
    {
        WaitForEnemy();
        // Re-aims at the first enemy on every try, with a press frame and a release frame each
        // time, for up to 120 tries until the score moves.
        for (int i = 0; i < 120 && Player.m_Score == 0; i++)
        {
            var enemy = LC_SpaceEnemyManager.Instance.m_EnemyList[0].transform.localPosition;
            Input.MoveMouse(enemy.x + Screen.width / 2f, enemy.y + Screen.height / 2f);
            Input.Press(KeyCode.Mouse0);
            Frames(1);
            Input.Release(KeyCode.Mouse0);
            Frames(1);
        }
        Assert.True(Player.m_Score > 0);
        Frames(5);
        Assert.Equal("Score: " + Player.m_Score, View<UI_SpaceGamingView>().m_TextScore.text);
        // Waits up to a minute of frames for an enemy to reach the player.
        for (int i = 0; i < 60 * 60 && View<UI_SpaceGameFinishView>() == null; i++) Frames(1);
        Assert.NotNull(View<UI_SpaceGameFinishView>());
        // The finish screen is expected to drain the camera's saturation to 0.
        Assert.Equal(0f, ClientAPP.Instance.m_MainCamera.m_RenderEffect.m_Saturation);
        View<UI_SpaceGameFinishView>().OnBtnNextRoundClick();
        Assert.Empty(LC_SpaceEnemyManager.Instance.m_EnemyList);
        Assert.Equal(0, Player.m_Score);
    }

    [Fact]
    public void PausedGameDoesNotMove()
    {
        WaitForEnemy();
        var enemy = LC_SpaceEnemyManager.Instance.m_EnemyList[0].transform;
        View<UI_SpaceGamingView>().OnBtnSettingClick();
        Assert.NotNull(View<UI_SpaceSettingView>());
        var position = enemy.localPosition;
        Frames(60);
        Assert.Equal(position, enemy.localPosition);
        View<UI_SpaceSettingView>().OnBtnExitClick();
        Frames(10);
        Assert.NotEqual(position, enemy.localPosition);
    }

    [Fact]
    public void EnergyWaveWaitsForItsCooldown()
    {
        Input.Press(KeyCode.Space);
        Frames(1);
        Assert.True(Player.m_WaveRadius >= 0f);
        Input.Release(KeyCode.Space);
        Frames(120);
        // After 120 frames the wave is over, shown by a negative radius. The skill button pressed
        // straight away must not start another one while the cooldown runs.
        Assert.True(Player.m_WaveRadius < 0f);
        View<UI_SpaceGamingView>().OnBtnSkillClick();
        Assert.True(Player.m_WaveRadius < 0f);
    }
}
