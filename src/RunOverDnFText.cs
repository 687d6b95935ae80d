/*
 * Shows DnF while the player is swimming, otherwise blank text.
 */
using UnityEngine;

public class RunOverDnFText : MonoTextUi {
	void Start() {
		if(Constants.isPlayerSwimming) {
			value = "DnF";
		} else {
			value=string.Empty;
		}
	}
}
