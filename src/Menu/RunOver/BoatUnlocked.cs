/*
 * Keeps the unlocked-boat button only when a boat was unlocked this run and the access 9, grade
 * five credits case doesn't apply. When it stays, it removes the Next Level and Run Again buttons.
 * Clicking it opens the unlocked-kayak screen.
 */
using UnityEngine;

namespace Menu.RunOver {
	public class BoatUnlocked : MonoBehaviour {
		void Start() {
			if (!Constants.boatUnlockedInRun) {
				Destroy(gameObject);
				return;
			}
			if (Level.getInstance().grade == Grade.FIVE && Level.LevelMap.AccessId == 9 && FindObjectOfType<ViewCredits>() != null) {
				Destroy(gameObject);
				return;
			}
			Destroy(FindObjectOfType<NextLevel>().gameObject);
			Destroy(FindObjectOfType<RunAgain>().gameObject);
		}
		
		public void onClick() {
			ScreenLoader.getInstance().loadUnlockedKayakScreen();
		}
	}
}
