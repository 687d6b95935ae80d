/*
 * One level tile in the run-select panel. MapNumber picks a map from LevelLauncher.levelMaps,
 * refreshData fills the child name, record time and lock image, and Start adds a star prefab that
 * matches the best medal. Only refreshData assigns levelMap, so it has to run before Start;
 * SelectLevelScreenUi calls it right after instantiating the panel, which is before Unity runs
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelMapUiElement : MonoBehaviour {
    public int MapNumber;

    private LevelMap levelMap;

    void Start(){
        updateStars();
    }

    public void refreshData(){
        SelectLevelScreen selectLevelScreen = FindObjectOfType<SelectLevelScreen>();
        // MapNumber is 1-based, because getLevelMapFor subtracts one from it.
        levelMap = LevelLauncher.levelMaps.getLevelMapFor(MapNumber);
        GetComponentInChildren<LevelSelect.ResultName>().refreshData(levelMap);
        GetComponentInChildren<LevelSelect.ResultRecord>().refreshData(levelMap);

        bool showLockedImage = false;

        if (!levelMap.LevelPlayable){
            showLockedImage = true;
        }

        GetComponentInChildren<SelectRunLockedUiElement>().setImageVisible(showLockedImage);
    }

    private void updateStars(){
        int starLevel = 0;
        // NONE keeps 0, so maps without a medal load the SelectLevelStars0 prefab.
        switch (levelMap.BestScoreRating)
        {
            case ScoreRating.BRONZE:
                starLevel = 1;
                break;
            case ScoreRating.SILVER:
                starLevel = 2;
                break;
            case ScoreRating.GOLD:
                starLevel = 3;
                break;
        }

        // Locked maps get no star prefab at all.
        if (!levelMap.LevelPlayable){
            return;
        }

        //Instantiate the Stars using the Resources Folder
        string starsPath = "Prefabs/Menus/LevelSelect/SelectLevelStars" + starLevel;
        GameObject starInstance = (GameObject)Instantiate(Resources.Load(starsPath));
        starInstance.transform.SetParent(transform, false);
        // A zero sizeDelta with anchors from (0,0) to (1,0.3) stretches the stars across the full
        // width and bottom 30% of the tile.
        starInstance.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        starInstance.GetComponent<RectTransform>().anchorMin = Vector2.zero;
        starInstance.GetComponent<RectTransform>().anchorMax = new Vector2(1, .3f);
    }
}
