/*
 * Supplies block size factors from an endless random sequence held by one generator object.
 * getInstance finds it in the scene or creates it, and only that creation runs init to set up the
 * sequence; each addAttribute call takes one step and scales the block.
 */
using System.Collections.Generic;
using UnityEngine;


public class RiverSize : MonoBehaviour
{
    private IEnumerator<RiverSizeEnum> path;
    
    public static RiverSize getInstance()
    {
        if (FindObjectOfType<RiverSize>() == null)
        {
            new GameObject().AddComponent<RiverSize>().init();
        }

        return FindObjectOfType<RiverSize>();
    }
    
    // Use this for initialization
    void Start () {
        gameObject.name = "RiverSizeGenerator";
    }

    private void init()
    {
        path = getPathElements();
    }

    public RiverBlockProperties addAttribute(RiverBlockProperties block)
    {
        path.MoveNext();
        RiverSizeEnum size = path.Current;

        switch (size)
        {
            // SMALL, LARGE and MASSIVE become factors 0.9, 1.1 and 1.2; NORMAL leaves the block
            // unchanged.
            case RiverSizeEnum.SMALL: return block.AtSize(0.9f);
            case RiverSizeEnum.NORMAL: return block;
            case RiverSizeEnum.LARGE: return block.AtSize(1.1f);
            case RiverSizeEnum.MASSIVE: return block.AtSize(1.2f);
            default: return block;
        }        
    }

    private IEnumerator<RiverSizeEnum> getPathElements()
    {
        while (true)
        {

            RiverSizeEnum riverSize = getRandomRiverSize();
            
            while (true)
            {
                // Each size is held for at least one block, until shallIDoSomething(0.1f) is true.
                yield return riverSize;

                if (RandomHelper.shallIDoSomething(0.1f))
                    break;
            }
        }
    }

    private RiverSizeEnum getRandomRiverSize()
    {
        // Rolls in order NORMAL, SMALL, LARGE; MASSIVE is what remains when all three fail.
        if (RandomHelper.shallIDoSomething(0.35f))
        {
            return RiverSizeEnum.NORMAL;
        }

        if (RandomHelper.shallIDoSomething(0.25f))
        {
            return RiverSizeEnum.SMALL;
        }
        
        if (RandomHelper.shallIDoSomething(0.25f))
        {
            return RiverSizeEnum.LARGE;
        }

        return RiverSizeEnum.MASSIVE;
    }
}
