/*
 * Empty marker component with no behaviour.
 */
using UnityEngine;

public class TagUiPanelMainMenuSettingsSelect : MonoBehaviour {
}
