/*
 * Blanks the next-level button's text when the next level is locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class TagNextLevelButtonText : MonoBehaviour {
	void Start() {
		if (GetComponentInParent<RunOverMenu>().isNextLevelLocked()) {
			GetComponent<Text>().text=string.Empty;
		}
	}
}
