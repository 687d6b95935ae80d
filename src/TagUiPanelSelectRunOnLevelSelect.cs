/*
 * Marker component with no members.
 */
using UnityEngine;

public class TagUiPanelSelectRunOnLevelSelect : MonoBehaviour {
}
