/// <summary>
/// Holds one static kayak type, starting as DissStick_SuperBad.
/// </summary>
public class UnlockedBoatManager
{
    public static KayakType kayakUnlocked = KayakType.DissStick_SuperBad;
}
