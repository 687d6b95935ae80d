/*
 * Builds a fixed set of bonus rules at Start and forwards each feature hit to every counter
 * watching that feature, so one star hit advances both star rules.
 */
using UnityEngine;
using System.Collections.Generic;

public class BonusManager : MonoBehaviour {

	List<BonusCounter> BonusCounters;
	// Use this for initialization
	void Start () {
		BonusCounters = new List<BonusCounter>();
		// The arguments are the feature, the window in seconds and the number of hits needed.
		BonusCounters.Add (new BonusCounter(Feature.STAR, 3F, 6));
		BonusCounters.Add (new BonusCounter(Feature.STAR, 5F, 9));
		BonusCounters.Add (new BonusCounter(Feature.DOWN_GATE, 9F, 2));
		BonusCounters.Add (new BonusCounter(Feature.SMALL_RAPID, 3F, 3));
		BonusCounters.Add (new BonusCounter(Feature.MEDIUM_RAPID, 3F, 3));
		BonusCounters.Add (new BonusCounter(Feature.MASSIVE_RAPID, 3F, 3));

	}

	public void notifyBonusFeatureHit(Feature f) {
		foreach(BonusCounter bc in BonusCounters) {
			if(bc.Feature == f) {
				bc.addFeatureHit();
			}
		}
	}
}
