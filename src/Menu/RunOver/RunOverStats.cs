/*
 * Fills the run-over stats table. Each MonoTextUi subclass writes one figure into value at Start:
 * gate, rapid and star counts and points from stats, time from Timer, and the total from Score.
 * TimePoints.calculate rewards finishing under 25 seconds and penalises time beyond it.
 * SpeedUpRunOverStats restores normal time scale and makes the level bar fill ten times faster.
 */
using UnityEngine;

namespace Menu.RunOver {
	public class GatesPoints : MonoTextUi {
		void Start() {
			value=string.Empty+stats.getAchievementPoints(Feature.DOWN_GATE);
		}
	}
	public class GatesValue : MonoTextUi {
		void Start() {
			value = string.Empty+stats.getAchievement(Feature.DOWN_GATE);
		}
	}
	
	public class RapidsPoints : MonoTextUi {
		void Start() {
			value=string.Empty+(stats.getAchievementPoints(Feature.SMALL_RAPID)+stats.getAchievementPoints(Feature.MEDIUM_RAPID)+stats.getAchievementPoints(Feature.MASSIVE_RAPID));
		}
	}
	public class RapidsValue : MonoTextUi {
		void Start() {
			value=string.Empty+(stats.getAchievement(Feature.SMALL_RAPID)+stats.getAchievement(Feature.MEDIUM_RAPID)+stats.getAchievement(Feature.MASSIVE_RAPID));
		}
	}
	
	public class RunOverStats : MonoBehaviour {
		void Start () {
		}
	}
	
	public class SpeedUpRunOverStats : MonoBehaviour {
		void Start() {
			
		}
		
		public void onClick() {
			Time.timeScale=1;
			FindObjectOfType<PlayerLevelSlider>().awardSpeedModifier=10;
		}
	}
	
	public class StarsPoints : MonoTextUi {
		void Start() {
			value=string.Empty+stats.getAchievementPoints(Feature.STAR);
		}
	}
	public class StarsValue : MonoTextUi {
		void Start() {
			value = string.Empty+stats.getAchievement(Feature.STAR);
		}
	}
	
	public class TimePoints : MonoTextUi {
		
		void Start() {
			value=string.Empty+calculate();
		}
		
		public static int calculate() {
			if (Constants.isPlayerSwimming) return -9999;
			int seconds = Mathf.CeilToInt(Timer.RunDuration);
			
			// With a multiplier of 2, a 15 s run gives (25-15)*2 = 20, halved to 10, times 50 =
			// 500. A 40 s run gives -30, times 0.2 is -6, times 50 = -300.
			seconds-=25;
			seconds*=-1;
			seconds*=Level.getInstance().getScoreMultiplier();
				
			if (seconds > 0) {
				seconds=Mathf.RoundToInt(seconds*0.5f);
			} else {
				seconds=Mathf.RoundToInt(seconds*0.2f);
			}
			
			seconds*=50;
			return seconds;
		}
	}
	
	public class TimeValue : MonoTextUi {
		void Start() {
			if(Constants.isPlayerSwimming) {
				value = "DnF";
				return;
			}
			
			value = string.Empty+Timer.formatString(Timer.RunDuration);
		}
	}
	
	public class TotalPoints : MonoTextUi {
		void Start() {
			value=string.Empty+Score.getInstance().getFinalScore();
		}
	}
}
