/*
 * Shows the stored ghost run's time for the current level, formatted by Timer.formatString, or
 * removes its object when there is no ghost.
 */
using UnityEngine;

public class GhostTimer : MonoBehaviour
{

    private UnityEngine.UI.Text field;

    private string prefix = string.Empty;

    void Start()
    {
        if (!GhostLoadSaveManager.hasGhost())
        {
            // Destroy takes effect only at the end of the frame, so the lines below still run.
            Destroy(this.gameObject);
        }

        field = GetComponent<UnityEngine.UI.Text>();
        field.text = prefix + Timer.formatString(GhostLoadSaveManager.getTimeFor(Level.getLoadSaveGhostLevelName()));
    }
}
