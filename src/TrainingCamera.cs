using UnityEngine;
public class TrainingCamera : MonoBehaviour {
	
	Transform player;
	float height;
	// Use this for initialization
	void Start () {
		player = FindObjectOfType<CharacterController>().transform;
		height = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 0.8×deltaTime of the gap each frame and keeps the z captured at Start.
		Vector3 lerp = Vector3.Lerp(transform.position, player.position, 0.8F*Time.deltaTime);
		transform.position = new Vector3(lerp.x, lerp.y, height);
	}
}
