/*
 * Destroys its own object on click; disposeOnClickAfter ignores clicks until timeAlive seconds
 * have passed since Start stored startTime.
 */
using UnityEngine;

public class DisposeOnClick : MonoBehaviour
{
    float startTime;

    void Start()
    {
        startTime = Time.time;
    }

    public void disposeOnClick()
    {
        Debug.Log("Disposing");
        Destroy(this.gameObject);
    }

    public void disposeOnClickAfter(float timeAlive)
    {
        if (Time.time > startTime + timeAlive)
        {
            disposeOnClick();
        }
    }
}
