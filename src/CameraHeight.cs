/*
 * Treats this object's local z as the camera height; setting it keeps local x and y unchanged.
 */
using UnityEngine;

public class CameraHeight : MonoBehaviour {
	public void setHeight(float height) {
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, height);
	}

	public float getHeight() {
		return 	transform.localPosition.z;
	}
}
