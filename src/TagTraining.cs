using UnityEngine;

/// <summary>
/// Marker component with empty lifecycle methods.
/// </summary>
public class TagTraining : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
