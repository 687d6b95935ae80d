/*
 * On start, detaches the object from its parent, schedules its destruction after
 * keepAliveSecondsDuration seconds through Suicide, and gives it a random z rotation.
 */
using UnityEngine;

public class Log : MonoBehaviour
{
    public int keepAliveSecondsDuration = 300;

    // Use this for initialization
    void Start()
    {
        this.transform.SetParent(null);
        this.gameObject.AddComponent<Suicide>().GetComponent<Suicide>().seconds = this.keepAliveSecondsDuration;
        // The int Range excludes 170, so the angle is 0 to 169 degrees.
        this.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0,
            UnityEngine.Random.Range(0, 170)));
    }
}
