/*
 * Once at start, shows prefix, a line break, then the player's level from PlayerLevel.
 */
using UnityEngine;
using StatsUi;

namespace StatsUi
{
    public class PlayerLevelUi : MonoTextUi
    {

		public string prefix = string.Empty;

        void Start()
        {
            int level = PlayerLevel.PlayerOnLevel;
            value = prefix + "\n" + level;
        }
    }
}
