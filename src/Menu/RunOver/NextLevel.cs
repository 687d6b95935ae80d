/*
 * Marker for the next-level button, which other run-over components find and destroy.
 */
using UnityEngine;

namespace Menu.RunOver {
	public class NextLevel : MonoBehaviour {
		void Start () {
			
		}
	}
}
