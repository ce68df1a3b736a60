/// <summary>
/// What a pea map cell holds: nothing, an obstacle, or little or big gold.
/// </summary>
public enum PeasNodeType
{
    None,
    Obstacle,
    LittleGold,
    BigGold,
}
