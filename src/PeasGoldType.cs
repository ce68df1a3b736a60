/// <summary>
/// Kinds of gold: none, little or big.
/// </summary>
public enum PeasGoldType
{
    None,
    LittleGold,
    BigGold,
}
