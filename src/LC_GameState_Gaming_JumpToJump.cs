public class LC_GameState_Gaming_JumpToJump : LC_StateBase
{
    public override void Init()
    {
        m_iStateType = (int)LC_StateFactory.StateType.StateType_Game_Gaming_JumpToJump;
    }
}
