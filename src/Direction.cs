/// <summary>
/// Movement instructions, four directions and two turns, that InputController passes to the
/// character controller.
/// </summary>
public enum Direction
{
    UP,
    DOWN,
    LEFT,
    RIGHT,
    TURN_LEFT,
    TURN_RIGHT
};
