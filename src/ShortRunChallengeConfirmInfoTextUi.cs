/*
 * Fills its Text with the score needed for the rating in displayForScore on the current
 * Level.LevelMap. For example, bronze on a grade TWO map needs 525 x 4 = 2100, shown as "2100".
 */
using UnityEngine;
using UnityEngine.UI;

public class ShortRunChallengeConfirmInfoTextUi : MonoBehaviour {

    public ScoreRating displayForScore = ScoreRating.BRONZE;

    void Start()
    {
        GetComponent<Text>().text = getMessageFor(displayForScore);
    }

    private string buildMessageFor(int scoreRequired)
    {
        // A plain number-to-text conversion, without the group separators that GradeHighScore
        // adds.
        string text = string.Empty;
        text += scoreRequired;
        return text;
    }

    private string getMessageFor(ScoreRating rating)
    {
        LevelMap currentMap = Level.LevelMap;
        // Throws when no current map is set.
        if (currentMap == null) { throw new UnityException("LevelMap is null"); }
        switch (rating)
        {
            case ScoreRating.BRONZE:
                return buildMessageFor(currentMap.ScoreForBronze);
            case ScoreRating.SILVER:
                return buildMessageFor(currentMap.ScoreForSilver);
            case ScoreRating.GOLD:
                return buildMessageFor(currentMap.ScoreForGold);
        }
        // Ratings other than the three medals, such as NONE, show the literal text "null".
        return "null";
    }
}
