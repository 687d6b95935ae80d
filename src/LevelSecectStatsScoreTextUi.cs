using UnityEngine;
using UnityEngine.UI;

public class LevelSecectStatsScoreTextUi : MonoBehaviour {

	/// <summary>
	/// Reads the value once at Start, so later changes are not shown.
	/// </summary>
	void Start () {
        string score = "Highest Score: " + SaveLoadManager.highScore;
        GetComponent<Text>().text = score;
	}
}
