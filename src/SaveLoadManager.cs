/*
 * Static PlayerPrefs-backed settings: a high score that only rises and a button transparency
 * string defaulting to DARK.
 */
using UnityEngine;

public class SaveLoadManager : MonoBehaviour {

    public static int highScore {
        get {
            if (PlayerPrefs.HasKey("HighScore")) {
                return PlayerPrefs.GetInt("HighScore");
            }
            return 0;
        }
        set {
            // Lower values are ignored: with 50 stored, 30 is dropped, 50 is rewritten and 70
            // replaces it.
            if (highScore > value) {
                return;
            }
            PlayerPrefs.SetInt("HighScore", value);
        }
    }

    public static string buttonTransparancy {
        get {
            if (PlayerPrefs.HasKey("Transparancy")) {
                return PlayerPrefs.GetString("Transparancy");
            }
            return "DARK";
        }
        set {
            Debug.Log("Setting Transparancy in PlayerPrefs to: " + value);
            PlayerPrefs.SetString("Transparancy", value);
        }
    }
}
