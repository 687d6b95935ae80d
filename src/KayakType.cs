/// <summary>
/// Kayak kinds, used to look up a Kayak and to record an unlocked boat.
/// </summary>
public enum KayakType {
    DissStick_SuperBad,
    One_Waka,
    OtherStick,
    Two_Waka,
    VeryMad,
    Three_waka
}
