/*
 * Marker type with no fields or methods.
 */
using UnityEngine;

public class TagUiPanel : MonoBehaviour {
}
