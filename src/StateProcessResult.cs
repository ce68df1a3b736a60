/// <summary>
/// Result of StateProcess; PROCESS_CANFINISH is its only value.
/// </summary>
public enum StateProcessResult
{
    PROCESS_CANFINISH,
}
