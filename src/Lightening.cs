using UnityEngine;
using System.Collections;

public class Lightening : MonoBehaviour 
{
    public float interval = 2.0f;
    private Color originalColor;
    private WorldVisualEffectsManager fx;
	
    private void Start() 
    {
        fx = WorldVisualEffectsManager.getInstance();
        updateBackgroundColour(Camera.main.backgroundColor);
        // Loops forever for the object's life, flashing once every interval seconds.
        StartCoroutine(lighteningCoroutine());
	}

    private IEnumerator lighteningCoroutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(interval);
            startLighteningFlash();
        }
    }

    public void startLighteningFlash()
    {
        StartCoroutine(lighteningFlashCoroutine());
    }

    /// <summary>
    /// Flashes background with 2 waits in between. Sets background to original colour
    /// after 5 * .08 seconds (arround half a second)
    /// </summary>
    private IEnumerator lighteningFlashCoroutine()
    {
        // Two white flashes, each 0.08 s, separated by a double-length dark gap; the sequence
        // takes about 0.4 s before the final fade.
        float flashDuration = 0.08f;

        fx.changeWorldColour(Color.white, flashDuration);
        yield return new WaitForSeconds(flashDuration);

        fx.changeWorldColour(originalColor, flashDuration);
        yield return new WaitForSeconds(flashDuration);
        // The extra wait doubles the gap between the two flashes.
        yield return new WaitForSeconds(flashDuration);

        fx.changeWorldColour(Color.white, flashDuration);
        yield return new WaitForSeconds(flashDuration);

        fx.changeWorldColour(originalColor, flashDuration);
        yield return new WaitForSeconds(flashDuration);

        //delay slightly to account for transition back to original
        //colour
        fx.changeWorldColour(originalColor, 2.0f);
    }

    public void updateBackgroundColour(Color newColour)
    {
        // Start takes the camera's colour; flashes fade back to the colour given here.
        originalColor = newColour;
    }
}
