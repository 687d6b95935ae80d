/*
 * Shows total running time from Stats once, in the run timer's format.
 */
using UnityEngine;
using StatsUi;

namespace StatsUi
{
    public class TimePlaying : MonoTextUi
    {

        void Start()
        {
            value = Timer.formatString(Stats.getInstance().AllTimeRunning);
        }
    }
}
