/*
 * Writes the saved high score into this Text at start, padded to six digits (for example 000420).
 */
using UnityEngine;

public class DisplayHighScore : MonoBehaviour
{
    void Start()
    {
        GetComponent<UnityEngine.UI.Text>().text = "High Score: " + SaveLoadManager.highScore.ToString("000000");
    }
}
