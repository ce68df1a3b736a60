/*
 * Adds rope buttons and a score and HP label to the planet view's buttons. Connect raises
 * Player_Connect and release raises Player_Broken. The label is only updated while the current
 * player is a LC_SwingGamePlayer.
 */
using UnityEngine.UI;
/*-------------------------------------------//
 * 类名    ：UI_SwingGamingView
 * 功能说明：荡绳游戏界面：小星球界面的按钮，加上挂绳、松绳和分数
//-------------------------------------------*/
public class UI_SwingGamingView : UI_PlanetGamingView
{
    public Text m_TextScore;

    protected override void _updateLogic(float fCurrentTime)
    {
        base._updateLogic(fCurrentTime);
        LC_SwingGamePlayer kPlayer = ClientAPP.Instance.m_kGamePlayer as LC_SwingGamePlayer;
        if (kPlayer != null)
        {
            m_TextScore.text = "Score: " + kPlayer.m_Score + "  HP: " + kPlayer.m_HP;
        }
    }

    public void OnBtnConnectClick()
    {
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Connect);
    }

    public void OnBtnReleaseClick()
    {
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Broken);
    }
}
