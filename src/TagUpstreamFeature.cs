/*
 * Marker component with no fields or methods.
 */
using UnityEngine;

public class TagUpstreamFeature : MonoBehaviour {
}
