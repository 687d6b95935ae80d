/// <summary>
/// Which way a river runs: straight, or bending left or right.
/// </summary>
public enum RiverDirection
{
    STRAIGHT,
    LEFT,
    RIGHT
};
