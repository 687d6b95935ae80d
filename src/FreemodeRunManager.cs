/*
 * Free mode seeds from the day of the year (1 to 366); levelUp moves the Level singleton one grade
 * up, at access 1 with seed 1.
 */
using UnityEngine;

public class FreeModeSeed {
	public static int Seed {
		get {
			return System.DateTime.Now.DayOfYear; 
		}
	}
}

public class FreemodeRunManager : MonoBehaviour {
	public Grade grade = Grade.ONE;
	public bool LevelChangeBlockHit { get; set; }
	void Start () {
		RunRewardManager.instantiate();
	}

	public void levelUp(){
		grade = Level.getInstance().grade;
		grade = Level.getNextGrade(grade);

		Level.getInstance().setupForRun(grade, 1);
	}

}
