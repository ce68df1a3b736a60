using System.Collections.Generic;
public class LC_PeasGamePlayer : LC_GamePlayerBase
{
    public bool _Is_Eat_Player_State = false;

    public float m_EatRange = 20f;

    public PeasPlayNode GetCurrentPeasPlayNode(List<PeasPlayNode> allPlayNodes)
    {
        return LC_Helper.GetPeasPlayNodeByPosition(allPlayNodes, transform.localPosition);
    }
}
