/*
 * Plays this object's legacy Animation after delay seconds. ConstructOnGameObject adds the
 * component and sets delay before Start begins the wait.
 */
using UnityEngine;
using System.Collections;

public class StartAnimationAt : MonoBehaviour {

	public float delay = .5f;

    public static GameObject ConstructOnGameObject(GameObject onGameObject, float delay)
	{
        StartAnimationAt startAnimationAt = onGameObject.AddComponent<StartAnimationAt>();
        startAnimationAt.delay = delay;
        return onGameObject;
    }

    void Start()
    {
        StartCoroutine(go());
    }

    IEnumerator go()
    {
		yield return new WaitForSeconds (delay);
		// Play with no clip name plays the default clip.
		this.GetComponent<Animation> ().Play();
    }
}
