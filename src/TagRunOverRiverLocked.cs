/*
 * Lock icon for the next river. In free mode its parent object is destroyed; otherwise the image
 * shows only when the next level is locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class TagRunOverRiverLocked : MonoBehaviour {
	void Start() {
		if (Level.getInstance().RunMode == RunMode.FREE_MODE) {
			Destroy(gameObject.transform.parent.gameObject);
			return;
		}
		
		setLockVisible(GetComponentInParent<RunOverMenu>().isNextLevelLocked());
	}
	
	void setLockVisible(bool visible) {
		GetComponent<Image>().enabled=visible;
	}
}
