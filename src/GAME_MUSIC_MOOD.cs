/**
 * The 3 current in-game moods. Just used for switching music.
 */
public enum GAME_MUSIC_MOOD
{
    THEME,
    RACING,
    CREDITS
}
