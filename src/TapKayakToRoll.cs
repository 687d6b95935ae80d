/*
 * Runs the tap-to-roll control. A coroutine ends the window in a swim once Air reports failure,
 * and Update turns taps near the paddler into roll attempts.
 */
using UnityEngine;
using System.Collections;

/* This instance is instantiated everytime the player lands upside down */

public class TapKayakToRoll : MonoBehaviour {
	const int CAMERA_RAYCAST_HEIGHT = 30;
	// Use this for initialization
	void Start () {
		StartCoroutine(limitUpsideDownTimeCoroutine());
	}

	public static TapKayakToRoll instantiate(){
		// Only one instance may exist; a second call returns null instead of an instance.
		if(FindObjectsOfType<TapKayakToRoll>().Length > 0){ Debug.Log("Unable to instantiate a second instance");return null;}
		GameObject g = (GameObject) Instantiate(Resources.Load("Prefabs/Kayaker/TapToRoll"));

		GameObject parent = FindObjectOfType<TagPaddler>().gameObject;

		g.transform.SetParent(parent.transform);
		g.transform.localPosition = Vector3.zero;
		g.transform.localScale = Vector3.one;
		return g.GetComponent<TapKayakToRoll>();
	}

	public void destroy(){
		Destroy(gameObject);
	}

	IEnumerator limitUpsideDownTimeCoroutine(){
		Air air = FindObjectOfType<Air>();

		while(true){
			// Air is asked each frame with that frame's deltaTime, and the loop runs until Air
			// first returns false.
			if(air.isOkay(Time.deltaTime) == false){
				FindObjectOfType<CharacterController>().swim();
				break;
			} else {
				yield return true;
			}
		}
	}

	void Update () {
		FindObjectOfType<CharacterController>().playerUpsideDownSoReduceTapToRollUpSavingsEachFrame();

		if(Input.GetMouseButtonDown(0) == false ) return;

		Camera cameraForHit = GameObject.Find("Camera_OnTopOfWaterParticles").GetComponent<Camera>();

		Vector3 tapWorldPosition = cameraForHit.ScreenToWorldPoint(Input.mousePosition); 

		// Taps are projected through the named camera and count if they land within 20 world units
		// of the paddler; the per-frame call above runs whether or not there is a tap.
		if(Vector3.Distance(tapWorldPosition, FindObjectOfType<TagPaddler>().transform.position) < 20) {
			playerTappedKayak();
		}
	}

	void playerTappedKayak(){
		FindObjectOfType<CharacterController>().playerTappedForRollUp(false);
	}
}
