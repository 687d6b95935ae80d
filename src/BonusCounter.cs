/*
 * Tracks the hit times of one feature in a sliding window of the latest TargetCount hits. When
 * that many hits fall within WithinTime seconds, it shakes the camera, shows a random bonus
 * message, and then ignores hits for ten seconds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BonusCounter {
	public BonusCounter(Feature feature, float withinTime, int targetCount) {
		Feature = feature;
		Times = new List<float>();
		WithinTime = withinTime;
		TargetCount = targetCount;
	}

	public Feature Feature { get; set; }
	public float SleepUntilTime { get; private set; }
	public List<float> Times { get; private set; }
	public float WithinTime { get; private set; }
	public int TargetCount { get; private set; }
	public void addFeatureHit() {
		if(Time.time < SleepUntilTime) {
			return;
		}
		Times.Add(Time.time);
		// Each hit adds one entry, so dropping the oldest keeps the window at TargetCount entries
		// at most.
		if(Times.Count > TargetCount) {
			Times.RemoveAt(0);
		}
		if(Times.Count < TargetCount) {
			return;
		}

		float newestTime = Times.Max();
		float oldestTime = Times.Min();
		// Example: with a target of 3 and hits at 1.0, 2.0 and 2.5, diff is 1.5, which is under a
		// 3-second window, so the award fires.
		float diff = newestTime - oldestTime;
		if(diff < WithinTime) {
			award();
		}
	}

	void award() {
		SleepUntilTime = Time.time + 10F;
		CameraController.ShakeCamera();
		NotificationFactory.generateNotifiation(BonusMessages.getRandomBonusMessageFor(Feature));
	}
}
