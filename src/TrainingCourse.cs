/// <summary>
/// The training lessons, in the order TrainingManager steps through them.
/// </summary>
public enum TrainingCourse {
    NONE,
    TURN_LEFT,
    TURN_RIGHT,
    GO_FORWARDS,
    GO_BACKWARDS
}
