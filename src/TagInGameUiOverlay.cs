/*
 * Empty marker component; its type is the only thing it adds to an object.
 */
using UnityEngine;

public class TagInGameUiOverlay : MonoBehaviour {

}
