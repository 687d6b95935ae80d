/*
 * Marker component holding only keepClearDistance, 2 by default, with no behaviour.
 */
using UnityEngine;

public class TagFeatureBlocksRewards : MonoBehaviour {

	public float keepClearDistance = 2f;
}
