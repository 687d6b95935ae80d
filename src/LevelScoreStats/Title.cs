/*
 * On start, sets this object's Text to the river name that LevelMap.getRiverGrandeName returns for
 * the current Level's grade.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LevelScoreStats
{
    public class Title : MonoBehaviour
    {

        void Start()
        {
            Text text = GetComponent<Text>();
            string gradeTitle = LevelMap.getRiverGrandeName(Level.getInstance().grade);

            text.text = gradeTitle;
        }
    }
}
