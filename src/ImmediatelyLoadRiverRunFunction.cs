using UnityEngine;

public class ImmediatelyLoadRiverRunFunction : MonoBehaviour {

	// Use this for initialization
	void Start () {
		LevelLauncher.launchGame();
	}
}
