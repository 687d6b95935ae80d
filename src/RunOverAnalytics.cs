/*
 * Sends a single RunOver analytics event with the finished run's stats, plus the app version and
 * whether the player is swimming.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class RunOverAnalytics {

		public static void post(string grade, int access, float runTime, int points, string medal, int playerLevel, string kayakName){
		Dictionary<string, object> segmentation = new Dictionary<string, object> 
        { {"Grade", grade },
		{"Access", access},
		{"v", Constants.AppVersion},
		{"Time", runTime },
		{"Points", points},
		{"BestMedal", medal},
		{"isSwim", Constants.isPlayerSwimming},
		{"Level", playerLevel},
		{"Yak", kayakName}
        };

        // Keys are sent exactly as written, so the version arrives under the short key v.
        Analytics.CustomEvent("RunOver", segmentation);
    }
}
