using UnityEngine;

public class DeletePlayerPrefs : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Deletes all saved preferences, progress included, every time this starts.
        PlayerPrefs.DeleteAll();
    }
}
