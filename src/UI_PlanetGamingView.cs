/*
 * Planet game controls. Each handler only raises an event through UT_EventDispatcher and leaves
 * the response to whatever registered for it. Left and right each send separate down and up
 * events.
 */
using UnityEngine;
using UnityEngine.UI;
/*-------------------------------------------//
 * 类名    ：UI_PlanetGamingView
 * 功能说明：小星球游戏界面：左右、跳跃、暂停、退出
//-------------------------------------------*/
public class UI_PlanetGamingView : UI_Base
{
    public Button m_ButtonPlay;
    public Button m_ButtonPause;

    public void OnBtnLeftDown()
    {
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Left_Down);
    }

    public void OnBtnLeftUp()
    {
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Left_Up);
    }

    public void OnBtnRightDown()
    {
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Right_Down);
    }

    public void OnBtnRightUp()
    {
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Right_Up);
    }

    public void OnBtnJumpClick()
    {
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Player_Jump);
    }

    /// <summary>
    /// Play and pause raise the same Game_PlayOrPause toggle. Swapping which button is visible
    /// keeps the one on screen offering the opposite action.
    /// </summary>
    public void OnBtnPlayClick()
    {
        LC_Helper.SetActive(m_ButtonPlay.gameObject, false);
        LC_Helper.SetActive(m_ButtonPause.gameObject, true);
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_PlayOrPause);
    }

    public void OnBtnPauseClick()
    {
        LC_Helper.SetActive(m_ButtonPlay.gameObject, true);
        LC_Helper.SetActive(m_ButtonPause.gameObject, false);
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_PlayOrPause);
    }

    public void OnBtnExitClick()
    {
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_Exit);
    }
}
