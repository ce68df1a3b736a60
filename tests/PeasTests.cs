/*
 * Drives the grid-chase game, in which a tap on the screen sends the player across play nodes.
 * Eating gold scores, an enemy on the player ends the round, and after PowerUp the player eats
 * enemies instead until the power-up runs out. The constructor clears every enemy so that each
 * test places only the enemies it needs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PeasTests : GameTest
{
    public PeasTests()
    {
        StartFromHub(v => v.OnBtnPeasClick());
        LC_PeasEnemyManager.Instance.Clean();
    }

    private static LC_PeasGamePlayer Player => (LC_PeasGamePlayer)ClientAPP.Instance.m_kGamePlayer;
    private static LC_GameState_Gaming_Peas Peas => (LC_GameState_Gaming_Peas)ClientAPP.Instance.m_kGameStateMachine.m_CurrentState;
    private static PeasPlayNode PlayerNode => Player.GetCurrentPeasPlayNode(Peas.m_AllPlayNodes);
    /// <summary>
    /// The node dx columns from the player's node, on the same row.
    /// </summary>
    private static PeasPlayNode Node(int dx) => LC_Helper.GetPeasPlayNodeByXY(PlayerNode.m_X + dx, PlayerNode.m_Y, Peas.m_AllPlayNodes);

    /// <summary>
    /// Adds half the screen size to a local position, which reverses the RectTransformUtility
    /// stub's mapping with the screen centre at the origin, so the tap lands exactly on that point.
    /// The button is held for one frame.
    /// </summary>
    private static void Tap(Vector3 localPos)
    {
        Input.MoveMouse(localPos.x + Screen.width / 2f, localPos.y + Screen.height / 2f);
        Input.Press(KeyCode.Mouse0);
        Frames(1);
        Input.Release(KeyCode.Mouse0);
    }

    /// <summary>
    /// Spawns enemies, keeps only the first and sets it on the player's position. ToArray copies
    /// the others first, because removing items from a list while it is being enumerated throws.
    /// </summary>
    private static LC_PeasEnemy EnemyOnPlayer()
    {
        LC_PeasEnemyManager.Instance.InitEnemyNode(Peas.m_AllPlayNodes);
        var enemy = LC_PeasEnemyManager.Instance.m_EnemyList[0];
        foreach (var other in LC_PeasEnemyManager.Instance.m_EnemyList.Skip(1).ToArray()) LC_PeasEnemyManager.Instance.RemoveEnemy(other);
        enemy.transform.localPosition = Player.transform.localPosition;
        return enemy;
    }

    [Fact]
    public void EatingGoldScoresAndAnEnemyEndsTheRound()
    {
        // Takes whichever neighbour holds small gold. First throws if neither does, so the test
        // depends on the map layout around the start node.
        var gold = new[] { 1, -1 }.Select(Node).First(n => n.m_NodeType == PeasNodeType.LittleGold);
        int score = Player.m_Score;
        Tap(gold.m_Position);
        Frames(40);
        Assert.Equal(gold.m_Position, Player.transform.localPosition);
        Assert.Equal(score + PeasConfig.PEAS_GOLD_ONE_SCORE, Player.m_Score);
        EnemyOnPlayer();
        Frames(1);
        Assert.NotNull(View<UI_PeasGameFinishView>());
        View<UI_PeasGameFinishView>().OnBtnNextRoundClick();
        Assert.Equal(0, Player.m_Score);
        Assert.Null(View<UI_PeasGameFinishView>());
    }

    [Fact]
    public void PoweredUpPlayerEatsTheEnemy()
    {
        Player.PowerUp();
        EnemyOnPlayer().ChangeCanEat();
        Frames(1);
        Assert.Empty(LC_PeasEnemyManager.Instance.m_EnemyList);
        Assert.Equal(1, Player.m_EatEnemyCount);
        Assert.Null(View<UI_PeasGameFinishView>());
    }

    [Fact]
    public void WallsStopThePlayer()
    {
        var start = Player.transform.localPosition;
        // The wall sits on the path to a target three nodes away, so the player must not move at
        // all.
        Node(1).m_NodeType = PeasNodeType.Obstacle;
        Tap(Node(3).m_Position);
        Frames(60);
        Assert.Equal(start, Player.transform.localPosition);
    }

    [Fact]
    public void PowerUpRunsOut()
    {
        LC_PeasEnemyManager.Instance.InitEnemyNode(Peas.m_AllPlayNodes);
        Player.PowerUp();
        Assert.All(LC_PeasEnemyManager.Instance.m_EnemyList, e => Assert.Equal(EnemyState.CanEat, e.m_CurrentState));
        // Sends every enemy far away so that none collides with the player while the timer runs.
        LC_PeasEnemyManager.Instance.m_EnemyList.ForEach(e => e.transform.localPosition = new Vector3(9999, 9999, 0));
        // The buffer time converted to frames, plus two frames of margin. Example: a time of 5 s
        // gives 302 frames.
        Frames((int)(PeasConfig.PEAS_BIG_GOLD_BUFFER_TIME * 60) + 2);
        Assert.False(Player._Is_Eat_Player_State);
        Assert.All(LC_PeasEnemyManager.Instance.m_EnemyList, e => Assert.Equal(EnemyState.Normal, e.m_CurrentState));
    }
}
