/*
 * Empty marker that RunOverMenu finds among its children to fly in.
 */
using UnityEngine;

namespace Menu.RunOver {
	public class LevelSelect : MonoBehaviour {
	}
}
