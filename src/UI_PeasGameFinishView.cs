/*
 * Shows the peas game's result screen with an entry animation; next round restarts the peas game
 * state and exit raises the game-exit event.
 */
using UnityEngine;

public class UI_PeasGameFinishView : UI_Base {
    protected override void _show(object[] args) {
        base._show();
        ShowAinmation();
    }


    protected override void _init(object[] args) {
        base._init(args);
    }

    protected override void _unInit() {
        base._unInit();
    }

    protected override void _updateLogic(float fCurrentTime) {
        base._updateLogic(fCurrentTime);
    }

    protected override void _updateFromLogic(object[] args) {
        base._updateFromLogic(args);
    }

    protected override void _hide() {
        base._hide();
    }

    public void OnBtnNextRoundClick() {
        // Restarts the peas game state at the current time.
        ClientAPP.Instance.m_kGameStateMachine.FixCurrentState(LC_StateFactory.StateType.StateType_Game_Gaming_Peas, Time.time,false, false);
    }

    public void OnBtnExitClick() {
        UT_EventDispatcher.Instance.TriggerEvent(UT_EventDispatcher.EVENT_ID.Game_Exit);
    }
}
