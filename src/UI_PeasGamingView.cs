/*
 * Pea game view that refreshes the score label on every tick, showing 0 when the current player is
 * missing or not a LC_PeasGamePlayer. Its exit button raises Game_Exit.
 */
using UnityEngine.UI;
/*-------------------------------------------//
 * 类名    ：UI_PeasGamingView
 * 功能说明：吃豆人游戏界面：分数、退出
//-------------------------------------------*/
public class UI_PeasGamingView : UI_Base
{
    public Text m_TextScore;

    protected override void _updateLogic(float fCurrentTime)
    {
        base._updateLogic(fCurrentTime);
        LC_PeasGamePlayer kPlayer = ClientAPP.Instance.m_kGamePlayer as LC_PeasGamePlayer;
        m_TextScore.text = "Score: " + (kPlayer == null ? 0 : kPlayer.m_Score);
    }

    public void OnBtnExitClick()
    {
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_Exit);
    }
}
