/*
 * Loads the end-of-level trigger prefab; anything with a CharacterController that enters the
 * trigger marks the scripted run complete.
 */
using UnityEngine;

public class EndLevelCollider : MonoBehaviour {
	
	public static EndLevelCollider instantiate() {
		GameObject go = Instantiate(Resources.Load("Prefabs/Water/EndLevelCollider")) as GameObject;
		return go.GetComponent<EndLevelCollider>();
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		if (col.GetComponent<CharacterController>() != null) {
			ScriptedRunManager.getInstance().RunComplete=true;
		}
	}
}
