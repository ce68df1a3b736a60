/// <summary>
/// Maps that ChangeMap can load; City is the only one.
/// </summary>
public enum SceneType
{
    City,
}
