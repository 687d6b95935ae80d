/// <summary>
/// Player stat kinds: turning, stability, strength, rolling and fitness.
/// </summary>
public enum PlayerStatsAttributes {
    TURNING_ABILITY,
    STABILITY,
    STRENGTH,
    ROLLING_ABILITY,
    FITNESS
};
