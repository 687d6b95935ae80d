/*
 * Shows or hides this panel by flying its own RectTransform in or out with CustomPanel's
 * animations, always passing true as the direction flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuBarGradeSelectPanelUi : CustomPanel
{

    public MenuBarGradeSelectPanelUi()
    {

    }
    public void setVisibility(bool visibility)
    {
        if (visibility)
        {
            flyInPanel(GetComponent<RectTransform>(), true);
        }
        else
        {
            // The third argument here is false, while transitionPanels in SelectLevelScreenUi
            // passes true.
            flyOutPanel(GetComponent<RectTransform>(), true, false);
        }
    }
}
