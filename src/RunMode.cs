public enum RunMode {
    FREE_MODE, //Will play indefinitely with scaling difficulty
    RACE_SMALL, //Once player reaches goal, game will finish
    DISTANCE_OVER_TIME_RACE, //Game ends after a certain amount of time
    SCRIPTED // Complicated: see shorthand description
}
