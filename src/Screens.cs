/// <summary>
/// Top-level screens, including EXIT as a destination.
/// </summary>
public enum Screens {
    CREDITS,
    HOME,
    LEVELSELECT,
    EXIT
}
