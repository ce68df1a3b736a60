/*
 * Shows the jump game's result screen: on show it writes the score, raises the player's best score
 * when beaten, and slides the score, buttons and author text in from the right. The retry button
 * restarts the jump game state, and the game center button only plays a click sound.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class UI_JumpGameFinishView : UI_Base
{
    public Text m_TextScore;
    public Image m_Image;
    public Button m_ButtonGG;
    public Button m_ButtonGameCenter;
    public Text m_TextAuthor;

    protected override void _show(object[] args)
    {
        base._show();
        m_ButtonGameCenter.gameObject.SetActive(false);
        m_TextAuthor.gameObject.SetActive(true);
        // Assumes the active player is an LC_JumpGamePlayer; the best score only ever rises here.
        var player = ClientAPP.Instance.m_kGamePlayer as LC_JumpGamePlayer;
        m_TextScore.text = "Score：" + player.m_Score;
        if(player.m_Score > player.m_MaxScore)
        {
            player.m_MaxScore = player.m_Score;
        }
        ShowAinmation();
    }

    public override void ShowAinmation()
    {
        // Every element starts at local x 800 so each tween below slides it to x 0.
        m_TextScore.transform.localPosition = new Vector3(800, m_TextScore.transform.localPosition.y, m_TextScore.transform.localPosition.z);
        m_ButtonGameCenter.transform.localPosition = new Vector3(800, m_ButtonGameCenter.transform.localPosition.y, m_ButtonGameCenter.transform.localPosition.z);
        m_ButtonGG.transform.localPosition = new Vector3(800, m_ButtonGG.transform.localPosition.y, m_ButtonGG.transform.localPosition.z);
        m_TextAuthor.transform.localPosition = new Vector3(800, m_TextAuthor.transform.localPosition.y, m_TextAuthor.transform.localPosition.z);
        // One-second OutBack slides, staggered by 0.1 and 0.2 seconds so the elements arrive one
        // after another; the author text shares the last delay.
        m_TextScore.transform.DOLocalMoveX(0, 1).SetEase(Ease.OutBack);
        m_ButtonGG.transform.DOLocalMoveX(0, 1).SetEase(Ease.OutBack).SetDelay(0.1f);
        m_ButtonGameCenter.transform.DOLocalMoveX(0, 1).SetEase(Ease.OutBack).SetDelay(0.2f);
        m_TextAuthor.transform.DOLocalMoveX(0, 1).SetEase(Ease.OutBack).SetDelay(0.2f);
    }

    protected override void _init(object[] args)
    {
        base._init(args);
    }

    protected override void _unInit()
    {
        base._unInit();
    }

    protected override void _updateLogic(float fCurrentTime)
    {
        base._updateLogic(fCurrentTime);
    }

    protected override void _updateFromLogic(object[] args)
    {
        base._updateFromLogic(args);
    }

    protected override void _hide()
    {
        base._hide();
    }

    public  void OnGGClick()
    {
        UT_AudioManager.Instance.Play(UT_AudioManager.AudioChannelType.ACT_DEFAULT, "click", 1);
        // Restarts the jump game state at the current time.
        ClientAPP.Instance.m_kGameStateMachine.FixCurrentState(LC_StateFactory.StateType.StateType_Game_Gaming_JumpToJump, Time.time,false, false);
    }

    public void OnGameCenterClick()
    {
        UT_AudioManager.Instance.Play(UT_AudioManager.AudioChannelType.ACT_DEFAULT, "click", 1);
    }
}
