/// <summary>
/// How see-through the paddle buttons are; the names are saved and read back as strings.
/// </summary>
public enum Transparancy {
    OFF,
    LIGHT,
    DARK
}
