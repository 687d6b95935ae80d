/*
 * Animates the skill-level bar after a run. Start snapshots the saved level and points and sets
 * this bar and the historic bar to them. notifyOfPointsAwarded then moves points into the bar
 * frame by frame. Each time the bar fills, it wraps to the next level's requirement and grants
 * that level's reward. When nothing remains, it reports to PlayerLevelController.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace Menu.RunOver {
 
	public class PlayerLevelSlider : MonoBehaviour {
		
		private Slider slider;
		private PlayerLevelHistoricSlider historicSlider;
		
		private int startingPoints;
		
		private int playerLevel;
		
		private int remainingPointsToAward;
		
		public int awardSpeedModifier=1;
			
		// Use this for initialization
		void Start () {
			int requiredPoints = PlayerLevel.getPointsRequiredOnPlayerLevel();
			int currentPoints = PlayerLevel.PlayerLevelPoints;
			
			startingPoints=PlayerLevel.PlayerLevelPoints;
			playerLevel=PlayerLevel.PlayerOnLevel;
			remainingPointsToAward=0;
			awardSpeedModifier=1;
			
			slider=GetComponent<Slider>();
			
			slider.maxValue=requiredPoints;
			slider.value=currentPoints;
			
			historicSlider=FindObjectOfType<PlayerLevelHistoricSlider>();
			
			historicSlider.setupSliderValues(requiredPoints, currentPoints);
		}
		
		public void notifyOfPointsAwarded(int pointsAwarded) {
			remainingPointsToAward=pointsAwarded;
			StartCoroutine(awardPointsAnimationCoroutine());
		}
		
		IEnumerator awardPointsAnimationCoroutine() {
			while(true){	
				// The fill rate is the saved level's requirement, or the remaining award if
				// larger, per second, times the modifier. For example, saved level 3 needs 10000,
				// so at 60 fps ceil(10000/60) = 167 points move per frame.
				int speed = Mathf.Max(PlayerLevel.getPointsRequiredOnPlayerLevel(), remainingPointsToAward)*awardSpeedModifier;
				int targetMovePerFrame = Mathf.CeilToInt(speed*Time.deltaTime);
				// Capped at the room left in the bar so a long frame cannot skip a level-up or lose
				// points.
				targetMovePerFrame=Mathf.Min(targetMovePerFrame, Mathf.FloorToInt(slider.maxValue-slider.value));
				int awardInFrame = Mathf.Min(remainingPointsToAward, targetMovePerFrame);
				slider.value+=awardInFrame;
				remainingPointsToAward-=awardInFrame;
				// A full bar counts as one level-up. The next level's maximum is applied and the
				// bar is emptied, then the loop pauses 0.2 s.
				if (slider.value == slider.maxValue) {
					playerLevel++;
					reactToPlayerLevelUp();
					slider.value=0;
					yield return new WaitForSeconds(0.2f);
				}
				yield return true;
				
				// Checked only after a yield, so an award of 0 still runs one frame before
				// reporting completion.
				if(remainingPointsToAward==0) break;
			}
			
			notifyThatPlayerLevelSliderAnimationHasStopped();
		}
		
		void notifyThatPlayerLevelSliderAnimationHasStopped() {
			FindObjectOfType<PlayerLevelController>().notifyLevelSliderAnimationComplete();
		}
		
		void reactToPlayerLevelUp() {
			// Uses the level being animated, not the saved one, which is already the final level.
			slider.maxValue=PlayerLevel.getPointsRequiredOnPlayerLevel(playerLevel);
			historicSlider.setupSliderValues(1, 0);
			string rewardText = PlayerLevelManager.getInstance().award(playerLevel);
			FindObjectOfType<PlayerLevelLabel>().notifyUpdate(" / "+rewardText);
		}
	}
}
