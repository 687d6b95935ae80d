/*
 * Title text showing the finished map's access number as complete.
 */
using UnityEngine;

public class RunOverMenuTitle : MonoTextUi {
	void Start() {
		value="ACCESS "+Level.LevelMap.AccessId + " COMPLETE";
	}
}
