/*
 * Drives the planet game, in which the player walks round a planet whose centre is at Planet1. A
 * distance of 3.4 to 3.6 from that centre counts as standing on the surface. The tests cover
 * walking and jumping, hurt events that end the round, buffer ids, pause, and a meteor hit. The
 * constructor waits 90 extra frames so the first assertion can expect the player on the ground.
 */
using UnityEngine;
using Xunit;

public class PlanetTests : GameTest
{
    private static readonly Vector3 Planet1 = new Vector3(0, -4, 0);

    public PlanetTests()
    {
        StartFromHub(v => v.OnBtnPlanetClick());
        Frames(90);
    }

    private static LC_PlanetGamePlayer Player => (LC_PlanetGamePlayer)ClientAPP.Instance.m_kGamePlayer;

    [Fact]
    public void WalksRoundThePlanetJumpsAndLands()
    {
        Assert.True(Player.m_MoveMent.m_IsGround);
        Input.Press(KeyCode.D);
        Frames(120);
        Input.Release(KeyCode.D);
        // Holding D for two seconds must carry the player past x 0.5 while keeping them on the
        // surface band.
        Assert.True(Player.transform.position.x > 0.5f);
        Assert.InRange(Vector3.Distance(Player.transform.position, Planet1), 3.4f, 3.6f);
        Input.Press(KeyCode.Space);
        Frames(10);
        Assert.False(Player.m_MoveMent.m_IsGround);
        Assert.True(Vector3.Distance(Player.transform.position, Planet1) > 3.6f);
        Frames(240);
        Assert.True(Player.m_MoveMent.m_IsGround);
    }

    [Fact]
    public void HurtToZeroEndsTheRound()
    {
        // The round must survive one 5-point hurt and end on the second one.
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Hurt, 5f);
        Assert.Null(View<UI_SwingGameFinishView>());
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Hurt, 5f);
        Assert.NotNull(View<UI_SwingGameFinishView>());
        var position = Player.transform.position;
        // Once the round has ended, held input must leave the player where they were.
        Input.Press(KeyCode.D);
        Frames(30);
        Assert.Equal(position, Player.transform.position);
    }

    [Fact]
    public void UnknownBufferIdAddsNothing()
    {
        // 99 is used as an id that matches no buffer type.
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Buffer, 99);
        Assert.Empty(Player.m_BufferList);
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Add_Buffer, (int)LC_BufferBase.BufferType.Invincible);
        Assert.Single(Player.m_BufferList);
    }

    [Fact]
    public void PauseFreezesMovement()
    {
        View<UI_PlanetGamingView>().OnBtnPauseClick();
        var position = Player.transform.position;
        Input.Press(KeyCode.D);
        Frames(60);
        Assert.Equal(position, Player.transform.position);
        View<UI_PlanetGamingView>().OnBtnPlayClick();
        // D is released for one frame and pressed again after resuming, and the next 60 frames
        // must move the player.
        Input.Release(KeyCode.D);
        Frames(1);
        Input.Press(KeyCode.D);
        Frames(60);
        Assert.NotEqual(position, Player.transform.position);
    }

    [Fact]
    public void MeteorHitHurtsThePlayer()
    {
        // Eight seconds at 60 frames a second; with the seed set to 7 in GameTest, a meteor is
        // expected to land within that time.
        Frames(60 * 8);
        Assert.True(Player.m_HP < Player.m_MaxHP);
    }
}
