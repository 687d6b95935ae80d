/*
 * At start, this component parks its own RectTransform one screen width or height off screen,
 * waits delay seconds, and slides it back to zero offsets through CustomPanel's
 * movePanelCoroutine. ConstructOnGameObject adds the component and sets delay, duration and
 * direction before Start runs.
 */
using UnityEngine;
using System.Collections;

public class FlyOnDelayRectTransformUi : CustomPanel
{

    public static GameObject ConstructOnGameObject(GameObject onGameObject, float delay, float duration, FlyDirection direction)
    {
        FlyOnDelayRectTransformUi flyRt = onGameObject.AddComponent<FlyOnDelayRectTransformUi>();
        flyRt.delay = delay;
        flyRt.duration = duration;
        flyRt.direction = direction;
        return onGameObject;
    }

    public float delay = .5f;
    public float duration = .5f;
    public FlyDirection direction = FlyDirection.FROM_LEFT;

    void Start()
    {
        StartCoroutine(flyOn());
    }

    IEnumerator flyOn()
    {
        Vector2 fromLocation = getStartingLocation(direction);
        // The panel is placed off screen before the wait so it stays hidden during the delay;
        // FROM_LEFT on a 1080-wide screen sits at offset -1080 until the slide begins.
        this.GetComponent<RectTransform>().offsetMin = fromLocation;
        this.GetComponent<RectTransform>().offsetMax = fromLocation;
        yield return new WaitForSeconds(delay);
        StartCoroutine(movePanelCoroutine(this.GetComponent<RectTransform>(), fromLocation, Vector2.zero, duration));
    }

    Vector2 getStartingLocation(FlyDirection forDirection)
    {
        switch (forDirection)
        {
            case FlyDirection.FROM_LEFT:
                return new Vector2(-Screen.width, 0);

            case FlyDirection.FROM_RIGHT:
                return new Vector2(Screen.width, 0);

            case FlyDirection.FROM_TOP:
                return new Vector2(0, Screen.height);

            case FlyDirection.FROM_BOTTOM:
                return new Vector2(0, -Screen.height);

            default:
                // An unlisted FlyDirection throws here, inside the first step of flyOn.
                throw new UnityException("Not implemented");
        }
    }
}
