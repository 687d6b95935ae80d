/*
 * Once at start, shows lifetime points with the current culture's group separators, for example
 * 12345 as 12,345.
 */
using UnityEngine;
using StatsUi;

namespace StatsUi
{
    public class TotalPoints : MonoTextUi
    {

        void Start()
        {
            int allTimePoints = Stats.getInstance().AllTimePoints;
            value = allTimePoints.ToString("n0");
        }
    }
}
