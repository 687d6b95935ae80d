/*
 * Keeps an integer in PlayerPrefs under a key a subclass sets through initialize; reading writes
 * the default first when the key is missing.
 */
using UnityEngine;

public class SaveIntProperty
{
    protected int defaultValue;
    protected string key = "TODO_IMPLEMENT";

    public int Value
    {
        get
        {
            if (!PlayerPrefs.HasKey(key))
                Value = defaultValue;

            return PlayerPrefs.GetInt(key);
        }
        set
        {
            PlayerPrefs.SetInt(key, value);
        }
    }

    protected void initialize(string key, int defaultValue)
    {
        this.key = key;
        this.defaultValue = defaultValue;
    }
}
