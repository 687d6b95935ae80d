/// <summary>
/// Entries of the main menu, one for each top-level option.
/// </summary>
public enum MainMenuValue {
    TUTORIAL,
    PADDLE,
    TRAIN,
    SETTINGS,
    CREDITS,
    MULTIPLAYER
}
