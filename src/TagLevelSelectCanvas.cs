/*
 * Empty marker type with no data or behaviour.
 */
using UnityEngine;

public class TagLevelSelectCanvas : MonoBehaviour {
}
