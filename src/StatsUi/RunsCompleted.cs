/*
 * Once at start, shows the lifetime number of completed runs as a plain integer.
 */
using UnityEngine;
using StatsUi;

namespace StatsUi
{
    public class RunsCompleted : MonoTextUi
    {

        void Start()
        {
            int newValue = Stats.getInstance().allTimeRunsComplete.Value;
            value = newValue.ToString();
        }
    }
}
