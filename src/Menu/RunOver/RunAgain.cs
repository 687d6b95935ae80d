/*
 * Marker for the run-again button, found by RunOverMenu and removed by BoatUnlocked.
 */
using UnityEngine;

namespace Menu.RunOver {
	public class RunAgain : MonoBehaviour {
	}
}
