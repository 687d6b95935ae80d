/*
 * Turns an object into a scoring trigger: when the player's CharacterController enters it while
 * the timer runs, it adds score, records the feature in Stats and may destroy itself.
 */
using UnityEngine;

public class FeatureRewardCollider : MonoBehaviour {

		public bool destroyOnCollision = false;
				
		public int reward = 10;
		
		public Feature incrementStats = Feature.NULL;
		
		void Start() {
				CircleCollider2D myCollider = gameObject.AddComponent<CircleCollider2D>().GetComponent<CircleCollider2D>();
				myCollider.isTrigger = true;
				// The reward is scaled once at start, so a reward of 10 at multiplier 3 becomes 30
				// for every later hit.
				reward = Level.getInstance().getScoreMultiplier () * reward;
		}
		
		void OnTriggerEnter2D(Collider2D col) {
				if (col.GetComponent<CharacterController>() != null) {
            if (Timer.Running == false)
            {
                return;
            }
						Score.increaseScore (reward, transform.position);

		                if (incrementStats != Feature.NULL)
		                {
			                Stats.getInstance().increment(incrementStats, 1);

                            Stats.getInstance().notifyValueOfFeature(incrementStats, reward);
		                }
		                else
		                {
			                // This is reached after the score has been added, so an object left at
			                // Feature.NULL scores, then throws before any destroy.
			                throw new UnityException("I will not be accounting for this achievement due to the NEW run over stats screen");
		                }

				    if (destroyOnCollision)
                    {
					    Destroy (gameObject);
				    }
				}
		}
}
