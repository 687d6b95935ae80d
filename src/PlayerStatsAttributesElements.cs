/*
 * Returns a new list of the five player stat attributes in a fixed order, turning ability first
 * and fitness last, so callers may change their copy freely.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

class PlayerStatsAttributesElements
{
    public static List<PlayerStatsAttributes> getAttributes()
    {
        return new List<PlayerStatsAttributes>()
        {
            PlayerStatsAttributes.TURNING_ABILITY,
            PlayerStatsAttributes.STABILITY,
            PlayerStatsAttributes.STRENGTH,
            PlayerStatsAttributes.ROLLING_ABILITY,
            PlayerStatsAttributes.FITNESS
        };
    }
}
