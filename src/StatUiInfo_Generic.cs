/*
 * Base for stat labels: player returns the PlayerStats singleton, and setText fills this object's
 * Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatUiInfo_Generic : MonoBehaviour
{
    protected PlayerStats player { get { return PlayerStats.getInstance(); } }

    protected void setText(string text)
    {
        GetComponent<Text>().text = text;
    }
}
