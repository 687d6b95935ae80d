/*
 * Button handlers on the level select screen that change player data: maxing or lowering every
 * attribute, wiping saved prefs, and making the map with index 9 playable in l1 and l4. Each
 * handler ends with refreshUi, whose body is empty.
 */
using UnityEngine;

public class TagUiPanelPaddlerInfoOnLevelSelect : MonoBehaviour {

    public void clickMakePlayerBoss()
    {
        foreach (PlayerStatsAttributes at in PlayerStatsAttributesElements.getAttributes())
        {
            PlayerStats.getInstance().increaseAttribute(at, 100);
        }

        refreshUi();
    }

    public void makePlayerAverage()
    {
        foreach (PlayerStatsAttributes at in PlayerStatsAttributesElements.getAttributes())
        {
            PlayerStats.getInstance().increaseAttribute(at, -100);
            PlayerStats.getInstance().increaseAttribute(at, 5);
        }
        refreshUi();
    }

    public void clickDeletePlayerData()
    {
        // This clears every PlayerPrefs key, not only player stats.
        PlayerPrefs.DeleteAll();
        refreshUi();
    }

    public void clickUnlockALevel()
    {
        LevelMaps.l1.getLevelMapFor(9).LevelPlayable = true;
        LevelMaps.l4.getLevelMapFor(9).LevelPlayable = true;
        refreshUi();
    }

    void refreshUi()
    {
    }
}
