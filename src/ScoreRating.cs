/// <summary>
/// Medal ratings from GOLD down to BRONZE, with NONE for no medal.
/// </summary>
public enum ScoreRating
{
    GOLD,
    SILVER,
    BRONZE,
    NONE
}
