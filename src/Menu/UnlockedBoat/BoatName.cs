/*
 * Shows the unlocked kayak's friendly name, looked up by UnlockedBoatManager.kayakUnlocked.
 */
using UnityEngine;

namespace Menu.UnlockedBoat {
	public class BoatName : MonoTextUi {
		void Start() {
			value=Kayak.getKayak(UnlockedBoatManager.kayakUnlocked).FriendlyName;
		}
	}
}
