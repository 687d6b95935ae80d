/*
 * A gate that, once passed, counts one DOWN_GATE in the stats.
 */
using UnityEngine;

public class DownGate : Gate 
{


		protected override void notifyStatsOfSuccessfulGate()
		{
				Stats.getInstance().increment(Feature.DOWN_GATE, 1);
		}
}
