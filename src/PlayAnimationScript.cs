/*
 * At start, logs a message and plays the default clip of the object's Animation component.
 */
using UnityEngine;

public class PlayAnimationScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Debug.Log("Hopefully playing animation...");
    	Animation anim = GetComponent<Animation>();
        anim.Play();
    }
}
