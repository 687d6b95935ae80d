/*
 * Component with an empty Start; it holds no state or behaviour.
 */
using UnityEngine;

namespace Menu.RunOver {
	public class PlayerLevelReward : MonoBehaviour {
		
		void Start() {
		}
	}
}
