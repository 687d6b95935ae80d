/*
 * Marker component without members; it adds only its type.
 */
using UnityEngine;

public class TagMeterPanel : MonoBehaviour {
}
