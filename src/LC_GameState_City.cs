/*-------------------------------------------//
 * 类名    ：LC_GameState_City
 * 功能说明：主城状态，选择游戏
//-------------------------------------------*/
public class LC_GameState_City : LC_StateBase
{
    public override void Init()
    {
        // Show casts this number back to a StateType name.
        m_iStateType = (int)LC_StateFactory.StateType.StateType_Game_City;
    }

    public override void StateStart(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime)
    {
        base.StateStart(kStateMachine, fCurrentTime, fDeltaTime);

        // Every open view is hidden first, so a view left from a game does not stay over the city.
        UI_Manager.Instance.HideAllOpenUI();

        UI_Manager.Instance.ShowUI(UI_PrefabNames.m_CityView);
    }

    public override void StateEnd(LC_StateMachineBase kStateMachine, float fCurrentTime, float fDeltaTime)
    {
        // The city view is hidden before the base class ends the state.
        UI_Manager.Instance.HideUI(UI_PrefabNames.m_CityView);

        base.StateEnd(kStateMachine, fCurrentTime, fDeltaTime);
    }
}
