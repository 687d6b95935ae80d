/*
 * Marker component whose only data is an order number, 0 by default.
 */
using UnityEngine;

public class TagDontGoIcon : MonoBehaviour {

	public int order = 0;
}
