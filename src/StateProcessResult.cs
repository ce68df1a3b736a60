public enum StateProcessResult
{
    PROCESS_CANFINISH,
    PROCESS_CONTINUE,
}
