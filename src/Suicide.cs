/*
 * Destroys its game object once seconds have passed after Start. seconds must be set before Start
 * runs, because the wait is created then.
 */
using UnityEngine;
using System.Collections;

public class Suicide : MonoBehaviour
{
    public float seconds = 0;

    // Use this for initialization
    void Start()
    {
        StartCoroutine(this.suicideCoroutine());
    }

    IEnumerator suicideCoroutine()
    {
        yield return new WaitForSeconds(this.seconds);
        Destroy(this.gameObject);

    }
}
