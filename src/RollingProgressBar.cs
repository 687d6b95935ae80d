/*
 * Shows roll-up progress by scaling this object's local y from zero up to the current y scale of
 * the TagProgressBarTarget object.
 */
using UnityEngine;
using UnityEngine.UI;

public class RollingProgressBar : MonoBehaviour
{
    float fullWidth;

    void Start()
    {
        // The starting y scale is kept before the bar is emptied, but setPercentThrough reads the
        // target's scale again anyway.
        fullWidth = this.transform.localScale.y;
        this.transform.localScale = new Vector3(
            this.transform.localScale.x,
            0,
            this.transform.localScale.z);
    }

    public void setPercentThrough(float percent)
    {
        fullWidth = FindObjectOfType<TagProgressBarTarget>().transform.localScale.y; // in case changed due to screen size.
        // For example, 0.5 with a target y scale of 2 gives 1; percentages above 1 draw past full.
        float newWidth = percent * fullWidth;
        this.transform.localScale = new Vector3(
            this.transform.localScale.x,
            newWidth,
            this.transform.localScale.z);
    }
}
