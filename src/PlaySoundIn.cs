/*
 * Plays this object's AudioSource once, playAfterWait seconds after start; WaitForSeconds uses
 * scaled time.
 */
using UnityEngine;
using System.Collections;

public class PlaySoundIn : MonoBehaviour {

	public float playAfterWait = .5f;

    void Start()
    {

        StartCoroutine(playInCoroutine(playAfterWait));
    }

    IEnumerator playInCoroutine(float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        GetComponent<AudioSource>().Play();
    }


}
