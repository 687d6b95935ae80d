/*
 * Moves this camera rig after a followed transform, which is the player at Start and can be
 * swapped by notifyCameraToFollow. When Constants.BezierCameraEnabled is set, one coroutine slides
 * the rig's x and y along a Bezier curve through the top connectors of four consecutive river
 * blocks, advancing as the player travels. A second coroutine lowers the rig's z as the followed
 * body's speed rises, and both write the same position each frame. Otherwise a single coroutine
 * eases the whole position toward the target.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class CameraLeader : MonoBehaviour {
	
	TagRiverBlock moveTowards;
	float speed;
	Transform focusOn;
	CameraController cameraController;
	Camera camera;
	// Use this for initialization
	void Start () {
		speed = 1.3F;
		focusOn = FindObjectOfType<CharacterController>().transform;
		cameraController = FindObjectOfType<CameraController>();
		camera = Camera.main;
		if(Constants.BezierCameraEnabled) {
			StartCoroutine(followPlayerInScriptedRiverCoroutine());
			StartCoroutine(cameraMushroomCoroutine());
		}
		else {
			StartCoroutine(followPlayerInScriptedRiverCoroutineForLowPerformanceMachines());
		}
	}
	
	IEnumerator followPlayerInScriptedRiverCoroutineForLowPerformanceMachines() {
		Transform cameraRig = FindObjectOfType<CameraLeader>().transform;
		do {
			// Each frame closes a tenth of the remaining gap, including z, so the rig trails a
			// moving target.
			cameraRig.position = Vector3.Lerp(cameraRig.position, focusOn.position, 0.1F);
			yield return true;
		}
		while(true);
	}
	
	IEnumerator cameraMushroomCoroutine() {
		Transform cameraRig = gameObject.transform;
		
		float cameraHeightDefault = cameraRig.transform.position.z;
		
		do {
			float modifier = focusOn.GetComponent<Rigidbody2D>().velocity.magnitude; 
			// The z read at start is the rest height. Example: at speed 5 the target is 0.2 below
			// that height, and each frame moves the rig 2 percent of the way there.
			float newHeight = cameraHeightDefault - modifier*(0.04F);
			cameraRig.position = Vector3.Lerp(cameraRig.position, new Vector3(cameraRig.position.x,cameraRig.position.y,newHeight), 0.02F);
			yield return true;
		} while(true);
	}
	
	IEnumerator followPlayerInScriptedRiverCoroutine() {
		Transform cameraRig = FindObjectOfType<CameraLeader>().transform;
		//make sure we have at least 9 blocks before we do _anything_
		while(FindObjectsOfType<TagRiverBlock>().Length<9) {
			yield return true;
		}
		
		TagRiverBlock block0 = null;
		while(block0 == null) {
			block0 = RiverHelper.getRiverBlockUnder(focusOn);
			block0 = RiverHelper.getBlockAheadN(block0, 0);
			Debug.Log("Cannot determine RiverBlock under player, which is making issues for the camera!");
			yield return true;
		}
		
		TagRiverBlock block1 = null;
		while(block1 == null) { block1 = RiverHelper.getBlockAheadN (block0, 1); yield return true; }
		
		TagRiverBlock block2 = null;
		while(block2 == null) { block2 = RiverHelper.getBlockAheadN (block1, 1); yield return true; }
		
		TagRiverBlock block3 = null;
		while(block3 == null) { block3 = RiverHelper.getBlockAheadN (block2, 1); yield return true; }
		
		float t = -99F;
		float bezierGapDistance = 0F;
		float characterDistance = 2.5F;
		float distanceBetweenCharacterStartAndBerzierEnd = -99F;
		Vector3 characterStartingBezierSweepAt = Vector3.zero;
		characterStartingBezierSweepAt = focusOn.position;
		// The sweep runs from where the player stands now to block3; both values are reset each
		// time the window advances.
		distanceBetweenCharacterStartAndBerzierEnd = (Vector3.Distance(characterStartingBezierSweepAt, block3.transform.position));
		bezierGapDistance = Vector3.Distance(block0.transform.position, block2.transform.position);
		do {
			//get distance character has moved away from where we started the bezier curve
			float characterDistanceFromWhenBCurveBegan = Vector3.Distance(focusOn.position, characterStartingBezierSweepAt);
			float cameraDistanceStep = Time.deltaTime * 2.5F;
			// Within a quarter of the viewport of any edge, characterDistance shrinks by 2.5 per
			// second down to -8.1; elsewhere it grows back up to 2.5.
			if(isObjectNearScreenEdge(focusOn.position, 0.25F)) {
				characterDistance = Mathf.Max(-8.1F, characterDistance - cameraDistanceStep);
			}
			else {
				characterDistance = Mathf.Min(2.5F, characterDistance + cameraDistanceStep);
			}
			
			
			
			// Example: with a sweep of 10, a characterDistance of 2.5 and 3.75 travelled, t is
			// 3.75/7.5 = 0.5. A smaller characterDistance enlarges the divisor and lowers t for
			// the same travel.
			t = (characterDistanceFromWhenBCurveBegan)/(distanceBetweenCharacterStartAndBerzierEnd - characterDistance);
			if(t>=1) {
				//move to next river blocks
				block0 = RiverHelper.getBlockAheadN(block0, 3);
				block1 = RiverHelper.getBlockAheadN(block0, 1);
				block2 = RiverHelper.getBlockAheadN(block1, 1);
				block3 = RiverHelper.getBlockAheadN(block2, 1);
				if(block0 == null || block1 == null || block2 == null || block3 == null) {
					Debug.Log ("No river block exists at preesnt for the camera to move on to :(");
					// The sweep start is not reset here, so the next pass computes t from the old
					// start again and retries the advance from whatever block0 now holds.
					if(block0 != null) {
						Debug.Log("Block0 for Camera is: "+block0.name);
					}
					else {
						block0 = RiverHelper.getRiverBlockUnder(focusOn);
						block0 = RiverHelper.getBlockBehindN(block0, 3);
					}
					// for now, just wait
					yield return true;
					continue;
				}
				
				characterStartingBezierSweepAt = focusOn.position;
				distanceBetweenCharacterStartAndBerzierEnd = (Vector3.Distance(characterStartingBezierSweepAt, block3.transform.position));
				bezierGapDistance = Vector3.Distance(block0.transform.position, block2.transform.position);
				t = 0;
			}
			
			Vector2 cameraPosition = Mathx.ForwardPlotter.getBezierFor(
				block0.GetComponentInChildren<RiverConnectorTop>().transform.position,
				block1.GetComponentInChildren<RiverConnectorTop>().transform.position,
				block2.GetComponentInChildren<RiverConnectorTop>().transform.position,
				block3.GetComponentInChildren<RiverConnectorTop>().transform.position,
				t);
			
			// Only x and y come from the curve; z is left to the height coroutine.
			cameraRig.position = new Vector3(cameraPosition.x, cameraPosition.y, cameraRig.position.z);
			yield return true;
		} while(true);
	}
	
	/// <summary>
	/// Viewport coordinates run from 0 to 1. With 0.25, x = 0.8 counts as near an edge, and only
	/// the central 0.25 to 0.75 band on both axes does not.
	/// </summary>
	bool isObjectNearScreenEdge(Vector3 worldPosition, float percentToEdgeForTrue) { //percentForTrue is how close the object has to get to the edge for it to be true
		Vector2 viewportPosition = camera.WorldToViewportPoint (worldPosition);
		if(viewportPosition.x < percentToEdgeForTrue) {
			return true;
		}
		if(viewportPosition.x > (1-percentToEdgeForTrue)) {
			return true;
		}
		if(viewportPosition.y < percentToEdgeForTrue) {
			return true;
		}
		if(viewportPosition.y > (1-percentToEdgeForTrue)) {
			return true;
		}
		return false;
	}
	
	public void notifyCameraToFollow(Transform newTransform) {
		focusOn = newTransform;
	}
	
	/// <summary>
	/// Returns true only when the player's block id is below the camera's and the player is on or
	/// past a viewport edge.
	/// </summary>
	bool isPlayerOffscreenBehind() {
		if(isPlayerCloserToAheadBlock()) {
			return false;
		}
		Vector2 viewportPosition = Camera.main.WorldToViewportPoint(focusOn.transform.position);
		
		bool offScreen = false;
		if(viewportPosition.x >= 1 || viewportPosition.x <= 0 || viewportPosition.y >= 1 || viewportPosition.y <= 0) {
			offScreen = true;
		}
		return offScreen;
	}
	
	/// <summary>
	/// A missing block under either object counts as true, and so does an equal or higher player
	/// block id.
	/// </summary>
	bool isPlayerCloserToAheadBlock() {
		TagRiverBlock playerBlock = RiverHelper.getRiverBlockUnder(focusOn.transform);
		TagRiverBlock cameraBlock = RiverHelper.getRiverBlockUnder(cameraController.transform);
		if(playerBlock == null || cameraBlock == null) {
			return true;
		}
		
		if(playerBlock.blockId < cameraBlock.blockId) {
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// moveTowards is set once, from the block under the player or else the first TagRiverBlock
	/// found, and is never changed here, so repeated calls return the same next block.
	/// </summary>
	TagRiverBlock getNextBlock() {
		if(moveTowards == null) {
			moveTowards = RiverHelper.getRiverBlockUnder(focusOn);
			if(moveTowards == null) {
				moveTowards = FindObjectsOfType<TagRiverBlock>()[0];
			}
		}
		return moveTowards.getNextBlock ();
	}
	
	/// <summary>
	/// Walks up to nAhead next links and stops early at the last block that has one; for example,
	/// nAhead 5 with only two blocks beyond yields the second of them. A null start throws.
	/// </summary>
	Vector2 getPositionFromBlockAhead(int nAhead, TagRiverBlock from) {
		TagRiverBlock chosenBlock = from;
		if(chosenBlock == null) {
			throw new System.NullReferenceException();
		}
		for(int i=0;i<nAhead;i++) {
			if(chosenBlock.getNextBlock() == null) {
				break;
			}
			chosenBlock = chosenBlock.getNextBlock();
		}
		return new Vector2(chosenBlock.transform.position.x,chosenBlock.transform.position.y);
	}
}
