/*-------------------------------------------//
 * 类名    ：LC_PlanetGamePlayer
 * 功能说明：小星球玩家
//-------------------------------------------*/
public class LC_PlanetGamePlayer : LC_GamePlayerBase
{
    public float m_Height = 0.5f;

    public float m_Mass = 10f;

    public LC_MoveMent m_MoveMent = new LC_MoveMent();

    public override void Init()
    {
        base.Init();

        // Init swaps in a fresh movement, so velocity and acceleration start at zero.
        m_MoveMent = new LC_MoveMent();
    }

    public override void UpdateLogic(float fDeltaTime)
    {
        base.UpdateLogic(fDeltaTime);

        // Movement is applied after the base update.
        m_MoveMent.UpdateLogic(transform, fDeltaTime);
    }
}
