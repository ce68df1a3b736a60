/*
 * Shows the jump game's in-play HUD: it refreshes the score text each logic tick from the active
 * player and swaps the play and pause buttons, raising the same play-or-pause event from both.
 * Exit raises the game-exit event.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_JumpGamingView : UI_Base {
    public Text m_TextScore;
    public Button m_ButtonPlay;
    public Button m_ButtonPause;
    public LC_JumpGamePlayer m_GamePlayer;
    protected override void _show(object[] args) {
        base._show();
        // Starts at zero because the player may not be available yet on show.
        m_TextScore.text = "Score: " + 0;
    }


    protected override void _init(object[] args) {
        base._init(args);
    }

    protected override void _unInit() {
        base._unInit();
    }

    protected override void _updateLogic(float fCurrentTime) {
        base._updateLogic(fCurrentTime);
        // Caches the player once it exists, since it can still be missing on the first ticks after
        // show.
        if (m_GamePlayer == null && ClientAPP.Instance.m_kGamePlayer != null) {
            m_GamePlayer = ClientAPP.Instance.m_kGamePlayer as LC_JumpGamePlayer;
        }
        if (m_GamePlayer != null) {
            m_TextScore.text = "Score: " + m_GamePlayer.m_Score ;
        }
    }

    protected override void _updateFromLogic(object[] args) {
        base._updateFromLogic(args);
    }

    protected override void _hide() {
        base._hide();
    }

    public void OnBtnPlayClick() {
        LC_Helper.SetActive(m_ButtonPlay.gameObject, false);
        LC_Helper.SetActive(m_ButtonPause.gameObject, true);
        // Play and pause raise the same event, so the game side decides which way to toggle; the
        // buttons only track the visible state.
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
        Debug.Log("game exit.......................");
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_Exit);
    }
}
