/*
 * Gives the main camera a solid background in the level theme's color and resets this object's
 * rotation every frame. The static ShakeCamera runs a half-second shake of random offsets around
 * the local origin, but only if the main camera carries this component. Setting ZoomedIn runs a
 * 0.3-second coroutine that moves the CameraHeight object's local z between the height read at
 * Start and 0.25.
 */
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour {
	public bool isCameraShaking {get; private set;}
	private float normalZoom;
	private float zoomedInZoom = 0.25F;
	private bool _zoomedIn = false;

	public bool ZoomedIn { 
		get{return _zoomedIn;}
		set {
			// Assigning the current value again starts no new zoom.
			if(_zoomedIn == value) { return; }
			_zoomedIn = value;
			performZoom(value);
		}
	}

	public static CameraController getInstance() {
		return FindObjectOfType(typeof(CameraController)) as CameraController;
	}
	void Start() {
		// The height read here becomes the zoom-out target, so CameraHeight should be at its
		// resting height when Start runs.
		normalZoom = FindObjectOfType<CameraHeight>().getHeight ();
		Level level = Level.getInstance();
		Camera.main.clearFlags = CameraClearFlags.SolidColor;
		Camera.main.backgroundColor = level.locationTheme.backgroundColor;
	}

	void Update() {
		transform.eulerAngles = Vector3.zero;
	}

	public static void ShakeCamera()  {
		if(Camera.main.GetComponent<CameraController>() != null) {
			Camera.main.GetComponent<CameraController>().startShakeCamera();
		}
	}

	void startShakeCamera() {
		StartCoroutine(shakeCameraCoroutine());
	}

	IEnumerator shakeCameraCoroutine() {
		isCameraShaking = true;
		float startingAt = Time.time;
		do {
			float cameraShakeAmount = 0.1F;
			Vector2 deltaShake = new Vector2(Random.Range (-cameraShakeAmount, cameraShakeAmount), Random.Range(-cameraShakeAmount, cameraShakeAmount));
			transform.localPosition = new Vector3(transform.localPosition.x+deltaShake.x,transform.localPosition.y+deltaShake.y,transform.localPosition.z);
			yield return new WaitForSeconds(0.1F);
			// Each step offsets x and y by up to 0.1, waits 0.1 seconds and then snaps back to the
			// local origin, so repeated shakes never drift.
			transform.localPosition = new Vector3(0,0,transform.localPosition.z);
			yield return true;
		} while(startingAt + 0.5F >= Time.time);
		isCameraShaking = false;
	}



	void performZoom(bool zoomingIn) {
		StartCoroutine (zoomCoroutine(zoomingIn, 0.3F));
	}

	IEnumerator zoomCoroutine(bool zoomIn, float duration) {
		CameraHeight height = FindObjectOfType<CameraHeight>();
		float start = height.getHeight ();
		float end = zoomIn ? zoomedInZoom : normalZoom;
		float elapsed = 0.0F;
		
		while (elapsed < duration) {
			// Example: after 0.15 seconds of a 0.3-second zoom, percent is 0.5, and that value is
			// what CustomLerp receives.
			float percent = elapsed / duration;
			float lerp = CustomLerp.Lerp(start, end, percent);
			height.setHeight(lerp);
			elapsed += Time.deltaTime;
			yield return true;
		}
	}
}
