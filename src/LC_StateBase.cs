/*-------------------------------------------//
 * 类名    ：LC_StateBase
 * 功能说明：状态基类
//-------------------------------------------*/
public class LC_StateBase
{
    /// <summary>
    /// Key under which AddState stores the state. AddState reads it after Init, so a subclass must
    /// set it by the end of Init at the latest.
    /// </summary>
    public int m_iStateType;

    public virtual void Init()
    {
    }

    public virtual void StateStart(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime)
    {
    }

    public virtual void StateEnd(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime)
    {
    }

    /// <summary>
    /// fStateProcessTime is the number of seconds since the state started. The machine's Update
    /// ignores the returned value.
    /// </summary>
    public virtual StateProcessResult StateProcess(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime, float fStateProcessTime)
    {
        return StateProcessResult.PROCESS_CANFINISH;
    }
}
