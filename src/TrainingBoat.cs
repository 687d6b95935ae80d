using UnityEngine;

/// <summary>
/// Training boat component with empty lifecycle methods.
/// </summary>
public class TrainingBoat : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
