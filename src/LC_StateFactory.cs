/*-------------------------------------------//
 * 类名    ：LC_StateFactory
 * 功能说明：创建游戏状态机
//-------------------------------------------*/
public class LC_StateFactory
{
    /// <summary>
    /// Values are cast to int and used as state-machine keys, so each state's m_iStateType must
    /// equal its value here.
    /// </summary>
    public enum StateType
    {
        StateType_Game_City,
        StateType_Gaming_Planet,
        StateType_Game_Gaming_Space,
        StateType_Game_Gaming_Peas,
        StateType_Game_Gaming_JumpToJump,
        StateType_Game_Gaming_Swing,
    }

    /// <summary>
    /// AddState calls each state's Init and stores it under its m_iStateType; a later state with
    /// the same key replaces the earlier one. No state is started here.
    /// </summary>
    public static LC_StateMachineBase CreateGameStateMachine()
    {
        LC_StateMachineBase kStateMachine = new LC_StateMachineBase();

        kStateMachine.AddState(new LC_GameState_City());
        kStateMachine.AddState(new LC_GameState_Gaming_Planet());
        kStateMachine.AddState(new LC_GameState_Gaming_Space());
        kStateMachine.AddState(new LC_GameState_Gaming_Peas());
        kStateMachine.AddState(new LC_GameState_Gaming_JumpToJump());
        kStateMachine.AddState(new LC_GameState_Gaming_Swing());

        return kStateMachine;
    }
}
