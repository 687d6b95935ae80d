/*
 * Hands out boulder layouts for successive river blocks from an endless random sequence.
 * getInstance finds the one generator in the scene or creates it, and only that creation path runs
 * init, which sets up the sequence; each addAttribute call advances the sequence one step and
 * decorates the given block to match.
 */
using System.Collections.Generic;
using UnityEngine;

public class RiverBoulders : MonoBehaviour
{
    private IEnumerator<RiverBouldersEnum> path;
    public static RiverBoulders getInstance()
    {
        if (FindObjectOfType<RiverBoulders>() == null)
        {
            new GameObject().AddComponent<RiverBoulders>().init();
        }

        return FindObjectOfType<RiverBoulders>();
    }

    // Use this for initialization
    void Start () {
        gameObject.name = "RiverBouldersGenerator";
    }

    private void init()
    {
        path = getPathElements();
    }

    public RiverBlockProperties addAttribute(RiverBlockProperties block)
    {
        // Every call consumes one step, so one call per built block keeps the runs in order.
        path.MoveNext();
        RiverBouldersEnum layout = path.Current;

        switch (layout)
        {
            case RiverBouldersEnum.NONE: return block;
            case RiverBouldersEnum.FEW: return block.WithBoulders();
            // Adds boulder features at x 11 and -1, each at y 0 and 10, on top of WithBoulders.
            case RiverBouldersEnum.LOTS: return block.WithBoulders().With(FeatureLocation.Create(Feature.BOULDERS, 11, 0)).With(FeatureLocation.Create(Feature.BOULDERS, -1, 0)).With(FeatureLocation.Create(Feature.BOULDERS, 11, 10)).With(FeatureLocation.Create(Feature.BOULDERS, -1, 10));
            case RiverBouldersEnum.LEFT: return block.WithBoulders_Left();
            case RiverBouldersEnum.RIGHT: return block.WithBoulders_Right();
            default: return block;
        }        
    }

    /// <summary>
    /// Yields NONE and repeats it until shallIDoSomething(0.1f) is true; then comes a run of LEFT,
    /// a run of LOTS and a run of RIGHT, each yielded at least once and ended by its own roll,
    /// before returning to NONE.
    /// </summary>
    private static IEnumerator<RiverBouldersEnum> getPathElements()
    {
        while (true)
        {
            yield return RiverBouldersEnum.NONE;

            if (!RandomHelper.shallIDoSomething(0.1f))
                continue;

            while (true)
            {
                yield return RiverBouldersEnum.LEFT;
                if (RandomHelper.shallIDoSomething(0.2f))
                    break;
            }

            while (true)
            {
                yield return RiverBouldersEnum.LOTS;
                if (RandomHelper.shallIDoSomething(0.1f))
                    break;
            }

            while (true)
            {
                yield return RiverBouldersEnum.RIGHT;
                if (RandomHelper.shallIDoSomething(0.1f))
                    break;
            }
        }
    }

}
