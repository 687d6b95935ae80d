/*
 * Removes its own object at start if it lands too close to a reward-bearing feature in its river
 * block or the block before it. Closeness uses each feature's own keepClearDistance, and the
 * object's own or its parent's feature entry is skipped so it never clears itself.
 */
using System;
using UnityEngine;
using Random = System.Random;

public class ObjectCannotOverlapRocksEtc : MonoBehaviour 
{
    private void Start()
    {
        TagRiverBlock ownRiverBlock = GetComponentInParent<TagRiverBlock>();
        clearBadThingsFor(ownRiverBlock);
        //to new block as gameobjects dont offload themselves yet.
        if (ownRiverBlock == null)
        {
            return;
        }

        // The previous block is checked as well, since a nearby feature may sit in it.
        TagRiverBlock prevBlock = ownRiverBlock.getPreviousBlock();
        if (prevBlock != null)
        {
            clearBadThingsFor(prevBlock);
        }
    }

    private void clearBadThingsFor(TagRiverBlock block)
    {
        // Any failure while scanning, such as a null block, is swallowed and the object stays.
        try
        {
            foreach (TagFeatureBlocksRewards thisReward in block.GetComponentsInChildren<TagFeatureBlocksRewards>())
            {
                try
                {
                    if (thisReward.gameObject == transform.parent.gameObject || thisReward.gameObject == gameObject)
                    {
                        continue;
                    }

                    if (Vector3.Distance(transform.position, thisReward.transform.position) <= thisReward.keepClearDistance)
                    {
                        // DestroyImmediate removes the object at once rather than at the end of
                        // the frame.
                        DestroyImmediate(gameObject);
                    }
                }
                catch(MissingReferenceException)
                {
                    //this means that this feature was not initialised properly!
                }
            }
        }
        catch (Exception)
        {
        }

    }
}
