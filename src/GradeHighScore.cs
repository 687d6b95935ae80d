/*
 * Keeps one best score per grade in PlayerPrefs and serves it through a lazily created singleton
 * component that sits on a new, unnamed GameObject. Reading a grade's score stores zero when its
 * key is missing, and notifyOfScore writes only when a score beats the stored one.
 */
using UnityEngine;

public class GradeHighScore : MonoBehaviour {
    private readonly string scoreSaveKeyPrefix = "HighScoreForGrade";

    private GradeHighScore(){

    }
    private static GradeHighScore instance = null;
    public static GradeHighScore getInstance(){
        if (instance == null){
             instance = new GameObject().AddComponent<GradeHighScore>().GetComponent<GradeHighScore>();
        }
        return instance;
    }

    private string getScoreSaveKey(Grade forGrade){
        // The key is the prefix plus the enum name, so Grade.TWO gives "HighScoreForGradeTWO".
        return scoreSaveKeyPrefix + forGrade.ToString();
    }

    public int getHighScore(Grade forGrade){
        string saveKey = getScoreSaveKey(forGrade);
        if (!PlayerPrefs.HasKey(saveKey)){
            PlayerPrefs.SetInt(saveKey, 0);
        }
        return PlayerPrefs.GetInt(saveKey);
    }

    public bool notifyOfScore(Grade forGrade, int score)
    {
        bool updatedHighScore = false;

        string saveKey = getScoreSaveKey(forGrade);

        // The test is strictly greater, so a score equal to the stored one returns false and
        // leaves the saved value alone.
        if (score > getHighScore(forGrade)){
            updatedHighScore = true;
        }
        if (updatedHighScore){
            PlayerPrefs.SetInt(saveKey, score);
        }

        return updatedHighScore;
    }

    public string getHighScoreToString(Grade forGrade){
        int score = getHighScore(forGrade);
        // "N0" adds group separators and drops decimals, so 12345 shows as "12,345" in an English
        // culture.
        return score.ToString("N0");
    }
}
