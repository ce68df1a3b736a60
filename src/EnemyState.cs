/// <summary>
/// Lists the two states an enemy can be in, Normal and CanEat.
/// </summary>
public enum EnemyState
{
    Normal,
    CanEat,
}
