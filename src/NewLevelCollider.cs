/*
 * Loads the new-level trigger prefab. A CharacterController entering it sets LevelChangeBlockHit
 * on the scene's FreemodeRunManager.
 */
using UnityEngine;

public class NewLevelCollider : MonoBehaviour {
	
	public static NewLevelCollider instantiate() {
		GameObject go = Instantiate(Resources.Load("Prefabs/Water/NewLevelCollider")) as GameObject;
		return go.GetComponent<NewLevelCollider>();
	}
	
	void OnTriggerEnter2D(Collider2D col) {
		if (col.GetComponent<CharacterController>() != null) {
			FindObjectOfType<FreemodeRunManager>().LevelChangeBlockHit = true;
		}
	}
}
