/*
 * A click handler that opens the level select screen through SelectLevelScreen.
 */
using UnityEngine;

public class GoToMainMenuButton : MonoBehaviour {

    public void clickOnLoadMainMenuButton () {
        SelectLevelScreen.loadLevelSelectScreen ();
    }
}
