/*-------------------------------------------//
 * 类名    ：LC_PeasBigGold
 * 功能说明：大金币：得分并让玩家可以吃敌机
//-------------------------------------------*/
public class LC_PeasBigGold : LC_PeasGoldBase
{
    /// <summary>
    /// Keeps the base coin effect, then powers up the player only if the current player is a Peas
    /// player; otherwise the cast gives null and nothing more happens.
    /// </summary>
    public override void EatTriggerEffect()
    {
        base.EatTriggerEffect();

        LC_PeasGamePlayer kPlayer = ClientAPP.Instance.m_kGamePlayer as LC_PeasGamePlayer;
        if (kPlayer != null)
        {
            kPlayer.PowerUp();
        }
    }
}
