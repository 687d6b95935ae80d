/*
 * Stops every clip on this object's legacy Animation after delay seconds. ConstructOnGameObject
 * adds the component and sets delay before Start begins the wait.
 */
using UnityEngine;
using System.Collections;

public class StopAnimationAt : MonoBehaviour {

	public float delay = .5f;

	public static GameObject ConstructOnGameObject(GameObject onGameObject, float delay)
	{
		StopAnimationAt sam = onGameObject.AddComponent<StopAnimationAt> ();
		sam.delay = delay;
		return onGameObject;
	}

	void Start()
	{
		StartCoroutine (go ());
	}

	IEnumerator go()
	{
		yield return new WaitForSeconds (delay);
		this.GetComponent<Animation> ().Stop ();
	}
}
