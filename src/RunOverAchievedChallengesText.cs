/*
 * Builds the challenge summary: run time and score, then one line for each feature with an
 * achievement, in FeatureList order.
 */
using UnityEngine;
using UnityEngine.UI;

public class RunOverAchievedChallengesText : MonoBehaviour {

	void Start () {
		Stats stats = Stats.getInstance();
		string msg = "Time: "+Timer.RunDuration+"\nYour score: "+Score.getInstance().score;
		foreach (Feature f in FeatureList.allFeatures()) {
			if (stats.hasAchievement(f)) {
				msg=msg + "\n" + FeatureList.ToString(f)+": "+stats.getAchievement(f);
			}
		}
		GetComponent<Text>().text=msg;
	}
}
