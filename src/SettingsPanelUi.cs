using UnityEngine;

/// <summary>
/// The click handlers of the settings panel's buttons: each turns its setting over.
/// </summary>
public class SettingsPanelUi : MonoBehaviour
{
    public void clickMusicButton()
    {
        Constants.Music = !Constants.Music;
    }

    public void clickSfxButton()
    {
        Constants.Sfx = !Constants.Sfx;
    }

    public void clickVibrateButton()
    {
        Constants.Vibrate = !Constants.Vibrate;
    }

    public void clickShowGhostButton()
    {
        Constants.ShowGhost = !Constants.ShowGhost;
    }

    public void clickPerformanceIssuesButton()
    {
        Constants.PerformanceIssues = !Constants.PerformanceIssues;
    }

    public void clickBezierCameraButton()
    {
        Constants.BezierCameraEnabled = !Constants.BezierCameraEnabled;
    }
}
