/*
 * A label that shows the player's rolling speed once, when it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatUiInfo_RollingSpeed : StatUiInfo_Generic
{
    // Use this for initialization
    void Start()
    {
        this.setText("Rolling Speed: " + player.RollingSpeed);
    }
}
