/*
 * Collectible star. While the run timer runs, a CharacterController touching it adds 50 times the
 * score multiplier to the score, counts one star, reports the points, and removes the star.
 */
using UnityEngine;

public class Star : MonoBehaviour {
		
	void OnTriggerEnter2D(Collider2D col) {
		if (!Timer.Running) return;
		if (col.GetComponent<CharacterController>() != null) {
			//IncrementStarStat
            int starPoints = 50 * Constants.ScoreMultiplier;
            Score.increaseScore(starPoints, transform.position );
            Stats.getInstance().increment(Feature.STAR, 1);
			Stats.getInstance().notifyValueOfFeature(Feature.STAR, starPoints);
			Destroy(gameObject);
		}
	}
}
