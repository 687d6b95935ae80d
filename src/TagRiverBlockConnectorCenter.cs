/*
 * Marker component that has no members at all.
 */
using UnityEngine;

public class TagRiverBlockConnectorCenter : MonoBehaviour {

}
