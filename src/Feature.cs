/// <summary>
/// Enumerates river features, obstacles and river sections by kind, ending with a member named
/// NULL.
/// </summary>
public enum Feature
{
    SMALL_RAPID,
    MEDIUM_RAPID,
    MASSIVE_RAPID,
    DOWN_GATE,
    LOG,
    STAR,
    BOULDER,
    BOULDERS,
    TANIWHA,
    EDDY,
    RIVER_WALL_RIGHT,
    RIVER_WALL_LEFT,
    RIVER_FAST,
    RIVER_MEDIUM_FAST_SMALL,
    RIVER_MEDIUM_FAST,
    FISH,
    CAR,
    NULL
}
