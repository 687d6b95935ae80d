using UnityEngine;

/// <summary>
/// Little debug script, dumps stats out to console.
/// </summary>
public class DebugPlayerStats : MonoBehaviour
{
    /// <summary>
    /// Logs the player's stats once when the object starts.
    /// </summary>
    void Start()
    {
        Debug.Log(PlayerStats.getInstance().ToString());
    }
}
