/*
 * Wipes every PlayerPrefs key as soon as this component starts.
 */
using UnityEngine;

public class DeletaAll : MonoBehaviour {

    void Start()
    {
        PlayerPrefs.DeleteAll();
    }
}
