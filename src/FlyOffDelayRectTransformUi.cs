/*
 * Once added, this component waits delay seconds and then slides its own RectTransform from zero
 * offsets by one full screen width or height, using CustomPanel's movePanelCoroutine.
 * ConstructOnGameObject adds the component and sets its fields in one call. Those fields are in
 * place before Start begins flyOff. The end points continue the motion of
 * FlyOnDelayRectTransformUi for the same direction: a panel that came in FROM_LEFT leaves to the
 * right.
 */
using UnityEngine;
using System.Collections;

public class FlyOffDelayRectTransformUi : CustomPanel
{

    public static GameObject ConstructOnGameObject(GameObject onGameObject, float delay, float duration, FlyDirection direction)
    {
        FlyOffDelayRectTransformUi flyRt = onGameObject.AddComponent<FlyOffDelayRectTransformUi>();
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
        StartCoroutine(flyOff());
    }

    IEnumerator flyOff()
    {
        // The target is computed before the wait, so a screen resize during the delay is not
        // picked up; FROM_RIGHT on a 1080-wide screen ends at -1080.
        Vector2 toLocation = toEndingLocation(direction);
        yield return new WaitForSeconds(delay);
        // The start is Vector2.zero, so the panel snaps to its resting offsets first, wherever it
        // was.
        StartCoroutine(movePanelCoroutine(this.GetComponent<RectTransform>(), Vector2.zero, toLocation, duration));
    }

    Vector2 toEndingLocation(FlyDirection forDirection)
    {
        switch (forDirection)
        {
            case FlyDirection.FROM_RIGHT:
                return new Vector2(-Screen.width, 0);

            case FlyDirection.FROM_LEFT:
                return new Vector2(Screen.width, 0);

            case FlyDirection.FROM_BOTTOM:
                return new Vector2(0, Screen.height);

            case FlyDirection.FROM_TOP:
                return new Vector2(0, -Screen.height);

            default:
                // Any FlyDirection without a case throws here, during the first step of flyOff in
                // Start.
                throw new UnityException("Not implemented");
        }

    }
}
