/*
 * Drives camera background colour effects through coroutines on a single manager object. Fades
 * move the colour to a target over a duration. Flashes cycle three fixed colours with short fades,
 * then fade back.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class WorldVisualEffectsManager : MonoBehaviour
{

    public void changeWorldColour(Color targetCol, float duration)
    {
        this.StartCoroutine(this.changeWorldColourCoroutine(targetCol, duration));
    }

    public static WorldVisualEffectsManager getInstance()
    {
        // Creates a GameObject named WorldFxMgr with the component when none exists, then searches
        // again and returns whichever instance it finds.
        if (FindObjectOfType<WorldVisualEffectsManager>() == null)
        {
            new GameObject().AddComponent<WorldVisualEffectsManager>().name = "WorldFxMgr";
        }
        return FindObjectOfType<WorldVisualEffectsManager>();
    }

    private IEnumerator changeWorldColourCoroutine(Color targetCol, float duration)
    {
        float time = 0;
        Color startingCol = Camera.main.backgroundColor;
        // A zero duration divides by zero.
        while (time <= duration)
        {
            // Steps once per frame, so with a duration of 0.1 and 0.05 seconds elapsed the colour
            // sits halfway.
            Camera.main.backgroundColor = Color.Lerp(startingCol, targetCol, time / duration);
            yield return true;
            time += Time.deltaTime;
        }
        // The loop can stop before reaching the full fraction, so the target is set exactly at the
        // end.
        Camera.main.backgroundColor = targetCol;
    }

    public void flashWorldColour(float duration)
    {
        this.StartCoroutine(this.flashWorldColourCoroutine(duration));

    }

    private IEnumerator flashWorldColourCoroutine(float duration)
    {
        float time = 0;
        float timeBetween = 0.1f;
        // The colour captured here is restored, with a 0.1 s fade, after the cycles end.
        Color originalCol = Camera.main.backgroundColor;
        while (time <= duration)
        {
            this.changeWorldColour(new Color(0.9019608f, 0.7843137f, 0.7843137f), timeBetween);
            yield return new WaitForSeconds(timeBetween);

            this.changeWorldColour(new Color(0.7843137f, 0.9019608f, 0.7843137f), timeBetween);
            yield return new WaitForSeconds(timeBetween);

            this.changeWorldColour(new Color(0.7843137f, 0.7843137f, 0.9019608f), timeBetween);
            yield return new WaitForSeconds(timeBetween);

            // Each cycle adds 0.3 s, so a duration of 0.5 runs cycles starting at 0 and 0.3, then
            // stops at 0.6.
            time += timeBetween * 3f;
        }
        this.changeWorldColour(originalCol, timeBetween);
    }
}
