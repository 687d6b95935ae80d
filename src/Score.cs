/*
 * Tracks the run's score on one Score component, found in the scene or created when missing, and
 * copies every change into SaveLoadManager.highScore through the property setter. Points arrive
 * through the static increaseScore overloads, which ignore them while the player is swimming or
 * after the run completes, then refresh any ScoreDisplay. When a run ends, runFinished replaces
 * the running total with a final score rebuilt from Stats achievement points and time points.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    private int _score;
	
	public int score
    {
        get
        {
            return _score;
        }
        private set
        {
            // Every assignment overwrites highScore with the current value, including the reset to
            // zero in Start.
            SaveLoadManager.highScore = value;
            _score = value;
        }
    }
	
	// Use this for initialization
	void Start ()
    {
        score = 0;
	}
	
	public static void increaseScore(int increment)
    {
        if (Constants.isPlayerSwimming) { return; }

        if (RunManager.getInstance().RunComplete) { return; }

        Score scoreInstance = getInstance();

        scoreInstance.score += increment;

        ScoreDisplay scoreDisplay = FindObjectOfType<ScoreDisplay>();

        if (scoreDisplay != null)
        {
            scoreDisplay.refreshScore();
        }
    }

    public static void increaseScore(int increment, Vector3 fromLocation)
    {
        displayPointsAnimation(increment, fromLocation);

        increaseScore(increment);
    }

    private static void displayPointsAnimation(int value, Vector3 at)
    {
        PointsNotificationAward.instantiate("" + value, at);
    }

    public static Score getInstance()
    {
        // With no Score in the scene, a new GameObject carrying a fresh Score is created and
        // returned.
        return FindObjectOfType<Score>() ?? new GameObject().AddComponent<Score>().GetComponent<Score>();
    }
    
    public void runFinished()
    {
        score = getFinalScore();
        SaveLoadManager.highScore = score;
    }

    public int getFinalScore()
    {
        Stats stats = Stats.getInstance();

        int downGatePoints = stats.getAchievementPoints(Feature.DOWN_GATE);

        int smallRapidPoints = stats.getAchievementPoints(Feature.SMALL_RAPID);

        int mediumRapidPoints = stats.getAchievementPoints(Feature.MEDIUM_RAPID);

        int massiveRapidPoints = stats.getAchievementPoints(Feature.MASSIVE_RAPID);

        int starPoints = stats.getAchievementPoints(Feature.STAR);

        int timePoints = Menu.RunOver.TimePoints.calculate();

        // The running total built by increaseScore plays no part here.
        int finalScore = downGatePoints + smallRapidPoints + mediumRapidPoints + massiveRapidPoints + starPoints + timePoints;

        return finalScore;
    }
}
