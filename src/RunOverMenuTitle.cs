using UnityEngine;

public class RunOverMenuTitle : MonoTextUi {
	void Start() {
		// Example: access 3 gives "ACCESS 3 COMPLETE".
		string text = "ACCESS "+Level.LevelMap.AccessId + " COMPLETE";
		value=text;
	}
}
