/*
 * On start, writes the saved high score for the current Level's grade into this object's Text,
 * with group separators added by GradeHighScore.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LevelScoreStats
{
    public class Score : MonoBehaviour
    {

        void Start()
        {
            Text text = GetComponent<Text>();

            Grade grade = Level.getInstance().grade;
            string score = GradeHighScore.getInstance().getHighScoreToString(grade);
            text.text = score;
        }
    }
}
