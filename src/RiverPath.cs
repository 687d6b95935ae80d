/*
 * Supplies an endless sequence of turn directions: STRAIGHT first, then runs of one suggested
 * direction, each yielded at least once and ended when shallIDoSomething(0.15f) is true.
 */
using System.Collections;
using UnityEngine;

public class RiverPath : MonoBehaviour
{

    public static IEnumerator getPathElements()
    {
        yield return RiverDirection.STRAIGHT;

        while (true)
        {
            RiverDirection dir = suggestDirection();
            
            while (true)
            {
                yield return dir;

                if (RandomHelper.shallIDoSomething(0.15f))
                    break;
            }
        }
    }

    private static RiverDirection suggestDirection()
    {
        // LEFT is tried first, RIGHT only after that roll fails, and STRAIGHT is what remains.
        if (RandomHelper.shallIDoSomething(0.35f))
        {
            return RiverDirection.LEFT;
        }
        
        if (RandomHelper.shallIDoSomething(0.45f))
        {
            return RiverDirection.RIGHT;
        }

        return RiverDirection.STRAIGHT;
    }
}
