using UnityEngine;

public class AndroidButtonManager : MonoBehaviour {

	public Screens ScreenToLoad = Screens.LEVELSELECT;
	// Update is called once per frame
	void Update () {
		// Unity reports the Android back button as KeyCode.Escape.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			goBack();
		}

	}

	public void goBack() {
		ScreenLoader.getInstance().load (ScreenToLoad);
	}
}
