/*
 * Shows the swing game's result screen, without an entry animation; next round restarts the swing
 * game state.
 */
using UnityEngine;

public class UI_SwingGameFinishView : UI_Base {
    protected override void _show(object[] args) {
        base._show();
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
        // Restarts the swing game state at the current time.
        ClientAPP.Instance.m_kGameStateMachine.FixCurrentState(LC_StateFactory.StateType.StateType_Game_Gaming_Swing, Time.time,false, false);
    }
}
