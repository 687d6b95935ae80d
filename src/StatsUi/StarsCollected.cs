/*
 * Once at start, shows the lifetime star count from Stats as a plain integer.
 */
using UnityEngine;
using StatsUi;

namespace StatsUi
{
    public class StarsCollected : MonoTextUi
    {

        void Start()
        {
            int newValue = Stats.getInstance().allTimeStars.Value;
            value = newValue.ToString();
        }
    }
}
