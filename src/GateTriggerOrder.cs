/// <summary>
/// Position of a gate trigger in a sequence: NONE, or first to third.
/// </summary>
public enum GateTriggerOrder
{
    NONE,
    FIRST,
    SECOND,
    THIRD
}
