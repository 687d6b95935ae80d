/*
 * Locks or unlocks a kayak tile at start. A kayak with no unlock grade is unlocked, and so is one
 * whose grade has every star achieved; otherwise the parent button is disabled and the grade is
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class KayakUiLocked : MonoBehaviour
{
    private Grade? unlocksOnGrade;

    // Use this for initialization
    void Start()
    {
        this.unlocksOnGrade = this.GetComponentInParent<KayakUiElement>().unlocksOnGrade();

        if (unlocksOnGrade == null)
        {
            this.setupUnlocked();
        }
        else
        {
            if (LevelMaps.isAllStarsAchievedOnGrade((Grade)this.unlocksOnGrade))
            {
                this.setupUnlocked();
            }
            else
            {
                this.setupLocked();
            }
        }
    }

    private void setupLocked()
    {
        GetComponentInParent<Button>().enabled = false;
        // The grade prints as its enum name, so Grade.TWO shows "GRADE" above "TWO".
        GetComponentInChildren<Text>().text = "GRADE\n" + this.unlocksOnGrade.ToString();
    }

    private void setupUnlocked()
    {
        GetComponent<Image>().enabled = false;
        GetComponentInChildren<Text>().text = string.Empty;
    }
}
