/*-------------------------------------------//
 * 类名    ：LC_JumpGamePlayer
 * 功能说明：跳一跳玩家：分数与最高分
//-------------------------------------------*/
public class LC_JumpGamePlayer : LC_GamePlayerBase
{
    public int m_Score = 0;

    /// <summary>
    /// Reads and writes JumpConfig, so the best score is shared by every jump player and outlives
    /// this one.
    /// </summary>
    public int m_MaxScore
    {
        get { return JumpConfig.m_JumpMaxScore; }
        set { JumpConfig.m_JumpMaxScore = value; }
    }
}
