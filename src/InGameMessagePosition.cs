/// <summary>
/// Chooses the message prefab: LOW loads the Low variant, and any other value loads the Mid one.
/// </summary>
public enum InGameMessagePosition
{
    LOW = 0,
    MID = 1
}
