/*
 * Unlocks level maps for each grade whose flag is set. Each map gets the configured best time and
 * score, and the map after it is unlocked. hasRan is static, so only the first instance to start
 * in the process does this work; later instances return at once.
 */
using UnityEngine;

public class UnlockAllLevels : MonoBehaviour
{

    void Start()
    {
        if (hasRan)
        {
            return;
        }
        hasRan = true;

        if (grade1)
        {
            unlockForGrade(Grade.ONE);
        }

        if (grade2)
        {
            unlockForGrade(Grade.TWO);
        }

        if (grade3)
        {
            unlockForGrade(Grade.THREE);
        }

        if (grade4)
        {
            unlockForGrade(Grade.FOUR);
        }

        if (grade5)
        {
            unlockForGrade(Grade.FIVE);
        }

    }

    void unlockForGrade(Grade g)
    {
        LevelMaps levelMaps = LevelMaps.getMapsFor(g);
        levelMaps.Unlocked = true;

        // Maps are handled in list order, and each unlock opens the one after it.
        foreach (LevelMap levelMap in LevelMaps.getMapsFor(g).maps)
        {
            SelectLevelScreen.overrideTestMapsForTesting(levelMaps, levelMap);

            Debug.Log("Updated Grade " + g.ToString() + " Access " + levelMap.AccessId);

            // Reaching the map with AccessId 9 ends this grade's loop unless unlockL9 is set. That
            // map is still overridden and logged, but gets no time, no score and no unlock of the
            // next level.
            if (levelMap.AccessId == 9 && !unlockL9)
            {
                return;
            }

            levelMap.BestTime = time;
            levelMap.BestScore = score;
            levelMaps.unlockNextLevel(levelMap);
        }
    }

    public bool unlockL9 = false;
    public bool grade1 = true;
    public bool grade2 = true;
    public bool grade3 = true;
    public bool grade4 = true;
    public bool grade5 = true;
    public int score = 2000;
    public float time = 20f;

    public static bool hasRan = false;


}
