/*
 * Space game view. Each show resets the score text and shows the start button. Each tick turns
 * mouse input into shoot events and copies the player's score. The buttons raise begin,
 * energy-wave and exit events, and the setting button toggles pause and then opens the setting
 * view.
 */
using UnityEngine;
using UnityEngine.UI;
/*-------------------------------------------//
 * 类名    ：UI_SpaceGamingView
 * 功能说明：太空戎机游戏界面：开始、点击射击、拖动射击、技能、设置、退出
//-------------------------------------------*/
public class UI_SpaceGamingView : UI_Base
{
    public Text m_TextScore;
    public Button m_ButtonStart;

    protected override void _show(object[] args)
    {
        base._show();
        LC_Helper.SetActive(m_ButtonStart.gameObject, true);
        m_TextScore.text = "Score: 0";
    }

    // A tap on the play area shoots; holding the button down and moving drags the shots along.
    protected override void _updateLogic(float fCurrentTime)
    {
        base._updateLogic(fCurrentTime);
        // GetMouseButtonDown is true only in the frame the press starts and GetMouseButton is true
        // while the button is held; the else makes the first frame raise only Space_Player_Shoot.
        if (Input.GetMouseButtonDown(0))
        {
            UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Space_Player_Shoot);
        }
        else if (Input.GetMouseButton(0))
        {
            UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Space_Player_Drag_Shoot);
        }
        // The label keeps its last text while there is no space player.
        LC_SpaceGamePlayer kPlayer = ClientAPP.Instance.m_kGamePlayer as LC_SpaceGamePlayer;
        if (kPlayer != null)
        {
            m_TextScore.text = "Score: " + kPlayer.m_Score;
        }
    }

    public void OnBtnStartClick()
    {
        // Hidden so it can't be pressed again until the next show brings it back.
        LC_Helper.SetActive(m_ButtonStart.gameObject, false);
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_Begin);
    }

    public void OnBtnSkillClick()
    {
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Space_Player_Energy_Wave);
    }

    public void OnBtnSettingClick()
    {
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_PlayOrPause);
        UI_Manager.Instance.ShowUI(UI_PrefabNames.m_SpaceSettingView);
    }

    public void OnBtnExitClick()
    {
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_Exit);
    }
}
