/*
 * Shows SaveLoadManager.highScore after a "Highest Score: " prefix, set once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSecectStatsScoreTextUi : MonoBehaviour {

	void Start () {
        GetComponent<Text>().text = "Highest Score: " + SaveLoadManager.highScore;
	}
}
