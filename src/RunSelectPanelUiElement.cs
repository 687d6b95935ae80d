/*
 * Button handlers on the run-select panel that look up the screen objects at click time and pass
 * the press on, with the run index unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class RunSelectPanelUiElement : MonoBehaviour {

    public void clickRun(int i)
    {
        FindObjectOfType<SelectLevelScreen>().clickShortRunButton(i);
    }

    public void clickFreeModeRun()
    {
        FindObjectOfType<SelectLevelScreenUi>().clickFreeMode();
    }
}
