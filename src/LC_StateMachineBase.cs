/*
 * Holds states under integer keys, switches between them and runs the current one each frame.
 * FixCurrentState ends the old state before starting the new one and records the start time.
 * Update turns that time into the elapsed time it passes to StateProcess.
 */
using System.Collections.Generic;
/*-------------------------------------------//
 * 类名    ：LC_StateMachineBase
 * 功能说明：状态机，每帧运行当前状态
//-------------------------------------------*/
public class LC_StateMachineBase
{
    private Dictionary<int, LC_StateBase> _States = new Dictionary<int, LC_StateBase>();

    private float _StateStartTime = 0f;

    public LC_StateBase m_CurrentState = null;

    public void AddState(LC_StateBase kState)
    {
        kState.Init();

        _States[kState.m_iStateType] = kState;
    }

    // Ends the current state, then starts the named one; the same state is started again unless
    // bSkipIfSame is set.
    public bool FixCurrentState(LC_StateFactory.StateType eStateType, float fCurrentTime, bool bSkipIfSame, bool bSkipEnd)
    {
        LC_StateBase kState = null;
        // An unknown type returns false and leaves the current state running.
        if (!_States.TryGetValue((int)eStateType, out kState))
        {
            return false;
        }
        if (bSkipIfSame && kState == m_CurrentState)
        {
            return false;
        }
        // With bSkipEnd, the outgoing state gets no StateEnd call.
        if (m_CurrentState != null && !bSkipEnd)
        {
            m_CurrentState.StateEnd(this, fCurrentTime, 0f);
        }
        m_CurrentState = kState;

        _StateStartTime = fCurrentTime;

        kState.StateStart(this, fCurrentTime, 0f);

        return true;
    }

    public void EndCurrentState(float fCurrentTime)
    {
        if (m_CurrentState != null)
        {
            m_CurrentState.StateEnd(this, fCurrentTime, 0f);

            // After this, Update does nothing until FixCurrentState starts another state.
            m_CurrentState = null;
        }
    }

    public void Update(float fCurrentTime, float fDeltaTime)
    {
        if (m_CurrentState != null)
        {
            m_CurrentState.StateProcess(this, fCurrentTime, fDeltaTime, fCurrentTime - _StateStartTime);
        }
    }
}
