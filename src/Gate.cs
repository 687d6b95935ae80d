/*
 * Scores a gate once its three sub-gate markers are triggered in order; subclasses decide which
 * stat the pass counts toward.
 */
using UnityEngine;

public class Gate : MonoBehaviour
{
	// Use this for initialization
    void Start () 
    {
		gatePassed = GateTriggerOrder.NONE;
		IsComplete = false;
    }

		public GateTriggerOrder gatePassed { get; private set; }

		public bool IsComplete { get; private set; }

		public void subGateTestPassed(GateTriggerOrder latestGateTriggered)
		{
				// The order works as a small state machine: NONE goes to FIRST, FIRST to SECOND,
				// and THIRD then passes. Any other trigger resets to NONE, so FIRST twice in a row
				// leaves NONE and needs FIRST again.
				if(gatePassed == GateTriggerOrder.NONE && latestGateTriggered == GateTriggerOrder.FIRST)
				{
						gatePassed = latestGateTriggered;
				}
				else if (gatePassed == GateTriggerOrder.FIRST && latestGateTriggered == GateTriggerOrder.SECOND)
				{
						gatePassed = latestGateTriggered;
				}
				else if (gatePassed == GateTriggerOrder.SECOND && latestGateTriggered == GateTriggerOrder.THIRD)
				{
						pass ();
				}
				else
				{
					//they did not pass the gate properly. Restart.
					gatePassed = GateTriggerOrder.NONE;
				}
		}

		protected void pass()
		{
				if (IsComplete)
				{
						//this gate has already been triggered
						return;
				}
				
				// This is set before the timer check, so a gate passed while the timer is stopped
				// is spent and never scores later.
				IsComplete = true;
				
				//Trigger the award if prerequisites have been met
				if (Timer.Running == false)
				{
						return;
				}

				// The default of 75 at multiplier 2 gives 150.
				int reward = getReward() * Level.getInstance().getScoreMultiplier();
				Score.increaseScore (reward, transform.position);

        Stats.getInstance().notifyValueOfFeature(Feature.DOWN_GATE,  reward);

				notifyStatsOfSuccessfulGate ();
				gatePassed = GateTriggerOrder.NONE;
		}

    protected virtual void notifyStatsOfSuccessfulGate()
		{
				// Subclasses must override this, because a plain Gate throws here once a pass
				// scores.
				throw new UnityException("Not yet implemented");
		}

		protected virtual int getReward()
		{
				return 75;
		}
}
