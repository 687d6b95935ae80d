/*
 * Finds river blocks: the one under a transform, or one a given number of links ahead or behind
 * along the connector chain.
 */
using UnityEngine;

public class RiverHelper : MonoBehaviour
{
    public static TagRiverBlock getRiverBlockUnder(Transform under)
    {
        int layerMask = 1 << LayerMask.NameToLayer("Water");
        // With a zero direction the ray does not travel, so only a Water-layer collider at the
        // transform's position can be hit; the block is taken from that collider or its parents.
        RaycastHit2D hit = Physics2D.Raycast(under.position, Vector2.zero, 5, layerMask);

        TagRiverBlock block = null;

        if (hit.collider != null)
        {
            block = hit.collider.GetComponent<TagRiverBlock>();
            block = block ?? hit.collider.GetComponentInParent<TagRiverBlock>();
        }

        if (block == null)
        {
            // Falls back to the block nearest the transform; with no blocks in the scene, indexing
            // element 0 throws.
            TagRiverBlock closest = FindObjectsOfType<TagRiverBlock>()[0];

            foreach (var tagRiverBlock in FindObjectsOfType<TagRiverBlock>())
            {
                float distanceToClosest = Vector3.Distance(closest.transform.position, under.transform.position);
                float distanceToNewTest = Vector3.Distance(tagRiverBlock.transform.position, under.transform.position);

                if (distanceToNewTest < distanceToClosest)
                {
                    closest = tagRiverBlock;
                }
            }

            if (closest == null)
            {
                Debug.LogWarning("RiverBlock is Null :S");
            }

            return closest;
        }

        return block;
    }

    public static TagRiverBlock getBlockAheadN(TagRiverBlock from, int n)
    {

        if (from == null)
        {
            return null;
        }

        if (n == 0)
        {
            return from;
        }

        // Follows bottom connectors one link per step; n 0 returns from itself and a chain ending
        // early returns null. E.g. n 2 from A in A→B→C gives C.
        TagRiverBlock blockAhead = from.GetComponentInChildren<RiverConnectorBottom>().connectedTo;
        return getBlockAheadN(blockAhead, n - 1);
    }

    public static TagRiverBlock getBlockBehindN(TagRiverBlock from, int n)
    {
        if (from == null)
        {
            return null;
        }

        if (n == 0)
        {
            return from;
        }

        TagRiverBlock blockBehind = from.GetComponentInChildren<RiverConnectorTop>().connectedTo;
        return getBlockBehindN(blockBehind, n - 1);

    }
}
