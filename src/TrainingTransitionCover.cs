/*
 * Spawns the cover canvas prefab from Resources; each instance adds a Suicide set to 2 seconds at
 * start.
 */
using UnityEngine;

public class TrainingTransitionCover : MonoBehaviour {

	public static void instantiate()
	{
		Instantiate (Resources.Load ("Prefabs/Training/TransitionCoverCanvas"));
	}

    void Start()
    {
        gameObject.AddComponent<Suicide>().seconds = 2;
    }
}
