/*
 * Marker component with no members, carrying no data or behaviour of its own.
 */
using UnityEngine;

public class TagCameraFollowObject : MonoBehaviour {
}
