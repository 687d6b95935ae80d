/// <summary>
/// The four screen edges an element can fly in from.
/// </summary>
public enum FlyDirection
{
    FROM_TOP,
    FROM_BOTTOM,
    FROM_LEFT,
    FROM_RIGHT
}
