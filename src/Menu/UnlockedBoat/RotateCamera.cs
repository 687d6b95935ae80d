using UnityEngine;

namespace Menu.UnlockedBoat {
	public class RotateCamera : MonoBehaviour {
		
		new Transform transform;
		// Use this for initialization
		void Start () {
			transform=GetComponent<Camera>().transform;
		}
		
		// Update is called once per frame
		void Update () {
			// Slowly rolls the camera at 2.9 degrees per second around its view axis.
			transform.Rotate(new Vector3(0,0,2.9f)*Time.deltaTime);
		}
	}
}
