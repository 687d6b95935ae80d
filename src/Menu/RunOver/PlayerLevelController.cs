using UnityEngine;
using System.Collections;

namespace Menu.RunOver {
	public class PlayerLevelController : MonoBehaviour {
		// Use this for initialization
		void Start () {
			StartCoroutine(levelUpCoroutine());
		}
		
		/// <summary>
		/// Waits one second before awarding so the menu is on screen when the bar starts to fill.
		/// </summary>
		IEnumerator levelUpCoroutine() {
			yield return new WaitForSeconds (1f);
			int points = Score.getInstance().getFinalScore();
			// Points are saved first; the slider then only replays the award, as addPoints counts
			// it (none below 0), from the values it read in Start.
			PlayerLevel.addPoints(points);
			FindObjectOfType<PlayerLevelSlider>().notifyOfPointsAwarded(Mathf.Max(0, points));
		}
		
		public void notifyLevelSliderAnimationComplete() {
			FindObjectOfType<RunOverMenu>().notifyLevelSliderAnimationComplete();
		}
	}
}
