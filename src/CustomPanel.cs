/*
 * Base component that slides a RectTransform sideways by moving offsetMin and offsetMax together,
 * so the rect keeps its size. flyInPanel and flyOutPanel pick a start and an end one screen width
 * apart and pass them to movePanelCoroutine. That coroutine lerps once per frame over the
 * duration, snaps to the end, can destroy the panel's object, and clears Animating.
 */
using UnityEngine;
using System.Collections;

public class CustomPanel : MonoBehaviour {

    public bool Animating { get; protected set; }

    protected void flyInPanel(RectTransform rt, bool fromTheRight)
    {
        // With fromTheRight true on a 1080-wide screen, the panel starts at offset -1080 and lerps
        // to 0.
        int widthOfScreenToRight = fromTheRight ? -Screen.width : Screen.width;
        StartCoroutine(movePanelCoroutine(rt, new Vector2(widthOfScreenToRight, 0), new Vector2(0, 0), 0.4f));
    }

    // Use thsi for flying out when the panel is on the right
    protected void flyOutPanel(RectTransform rt, bool toTheLeft, bool destroy) 
    {
        if (rt == null)
        {
            return;
        }
        int widthOfScreenToLeft = toTheLeft ? Screen.width : -Screen.width;
        StartCoroutine(movePanelCoroutine(rt, new Vector2(0, 0), new Vector2(widthOfScreenToLeft, 0), 0.4f, destroy));
    }

	protected IEnumerator movePanelCoroutine(RectTransform rt, Vector2 startPosition, Vector2 endPosition, float duration, bool destroy = false)
	{

        // Both offsets are placed at the start before the first yield, so the panel never shows a
        // frame at its old spot.
        rt.offsetMin = startPosition;
        rt.offsetMax = startPosition;

		float timeElapsed = 0;

		while (timeElapsed <= duration)
		{
			float percentThrough = timeElapsed / duration;

            rt.offsetMin = Vector2.Lerp(startPosition, endPosition, percentThrough);
            rt.offsetMax = Vector2.Lerp(startPosition, endPosition, percentThrough);

            yield return true;

			timeElapsed += Time.deltaTime;
		}

        // Elapsed time can pass the duration before percentThrough reaches exactly 1, so the end
        // position is set outright after the loop.
        rt.offsetMin = endPosition;
        rt.offsetMax = endPosition;

        if (destroy) 
		{
			Destroy (rt.gameObject);
		}
		
		Animating = false;
	}

}
