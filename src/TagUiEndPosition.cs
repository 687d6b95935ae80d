/*
 * Empty marker component; it holds no data.
 */
using UnityEngine;

public class TagUiEndPosition : MonoBehaviour {

}
