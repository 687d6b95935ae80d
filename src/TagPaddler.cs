/*
 * Makes the attached CircleCollider2D pulse forever between 98% and 102% of its starting radius,
 * switching every half second; radius 1 alternates between 0.98 and 1.02.
 */
using UnityEngine;
using System.Collections;

public class TagPaddler : MonoBehaviour {

    float radius;
    CircleCollider2D col;

    void Start()
    {
        col = GetComponent<CircleCollider2D>();
        // The original radius is stored once, so each pulse scales from it instead of compounding.
        radius = col.radius;
        StartCoroutine(pulsateRadiusOfCollider());
    }

    IEnumerator pulsateRadiusOfCollider()
    {
        while (true)
        {
            col.radius = radius * 0.98f;
            yield return new WaitForSeconds(0.5f);
            col.radius = radius * 1.02f;
            yield return new WaitForSeconds(0.5f);
        }
    }

}
