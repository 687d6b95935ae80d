/*
 * Empty marker type that carries no data.
 */
using UnityEngine;

public class TagUnderWaterView : MonoBehaviour {
}
