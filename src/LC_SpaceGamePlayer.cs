using UnityEngine;
public class LC_SpaceGamePlayer : LC_GamePlayerBase
{
    public int m_Score = 0;

    public void Shoot(Vector2 localPos)
    {
    }

    public void EnergyWave()
    {
    }
}
