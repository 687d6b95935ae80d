/*
 * Spawns the uncover canvas prefab from Resources; each instance adds a Suicide set to 2 seconds
 * at start.
 */
using UnityEngine;

public class TrainingTransitionUncover : MonoBehaviour {

	public static void instantiate()
	{
		Instantiate(Resources.Load("Prefabs/Training/TransitionUncoverCanvas"));
	}

    void Start()
    {
        gameObject.AddComponent<Suicide>().seconds = 2;
    }
}
