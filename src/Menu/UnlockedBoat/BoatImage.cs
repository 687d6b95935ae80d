/*
 * Resets the time scale and makes the just-unlocked kayak the one in use. Two seconds later it
 * adds a KayakRuntimeLoader on a new GameObject.
 */
using UnityEngine;
using System.Collections;

namespace Menu.UnlockedBoat {
	public class BoatImage : MonoBehaviour {
		void Start() {
			Time.timeScale=1;
			Kayak kayak = Kayak.getKayak(UnlockedBoatManager.kayakUnlocked);
		    Kayak.KayakInUse = kayak;
			StartCoroutine(bringOnKayakCoroutine());
		}
		
		IEnumerator bringOnKayakCoroutine() {
			yield return new WaitForSeconds (2.0f);
			new GameObject().AddComponent<KayakRuntimeLoader>();
		}
	}
}
