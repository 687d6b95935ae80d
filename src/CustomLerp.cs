/*
 * Linear interpolation a + (b − a) × t with no clamping, so a=2, b=10, t=0.25 gives 4.
 */
using UnityEngine;

public class CustomLerp {

    public static float Lerp(float a, float b, float percentComplete)
    {
        float inbetween = b-a;
        float x = inbetween*percentComplete;
        x += a;
        return x;
    }
}
