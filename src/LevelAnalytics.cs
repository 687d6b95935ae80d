/*
 * Sends one RunStarted analytics event with the current run's grade, access and app version when
 * the object starts, then logs the same values.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class LevelAnalytics : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Dictionary<string, object> segmentation;
		Level level = Level.getInstance();

        string grade = level.grade.ToString();
		int access = level.access;
		int version = Constants.AppVersion;

		segmentation = new Dictionary<string, object> 
		{ {"Grade", grade }, {"Access", level.access }, {"Version", version} };

		Analytics.CustomEvent("RunStarted", segmentation);

		Debug.Log("Analytics report for level sent. Grade: " + grade + " Access: " + access + " Version: " + version);

		// Destroying its own object ends the component, so each instance reports once.
		Destroy(this.gameObject);
	}
}
