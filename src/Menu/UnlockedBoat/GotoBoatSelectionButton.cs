/*
 * Button handler that opens the paddle menu at its boat-selection view.
 */
using UnityEngine;

namespace Menu.UnlockedBoat {
	public class GotoBoatSelectionButton : MonoBehaviour {
		public void onClick() {
			ScreenLoader.getInstance().loadPaddleMenuToSelectBoatView();
		}
	}
}
