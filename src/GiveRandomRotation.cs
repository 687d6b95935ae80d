/*
 * Rotates the object about z once at start by step times a random integer from Random.Range, whose
 * int form excludes the upper bound, so step 90 turns it by 90, 180 or 270 degrees.
 */
using UnityEngine;

public class GiveRandomRotation : MonoBehaviour
{

    public int step = 90;

    // Use this for initialization
    void Start()
    {
        int factor = this.step * Random.Range(1, 360 / this.step);
        this.transform.Rotate(new Vector3(0, 0, factor));
    }
}
