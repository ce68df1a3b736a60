public class LC_GameState_Gaming_Swing : LC_StateBase
{
    public override void Init()
    {
        m_iStateType = (int)LC_StateFactory.StateType.StateType_Game_Gaming_Swing;
    }
}
