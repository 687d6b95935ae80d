/*
 * Base for the two connector ends of a river block, each holding the block on the other side in
 * connectedTo. createRiverComponent builds a block from the RiverBlock1 prefab, scales it
 * uniformly by size and lets its top connector attach it to the previous block, returning the new
 * block.
 */
using UnityEngine;

public class RiverConnector : MonoBehaviour
{
    private TagRiverBlock _connectedTo;

    public TagRiverBlock connectedTo
    {
        get { return _connectedTo; }
        set { _connectedTo = value; }
    }

    protected virtual void connectWith(TagRiverBlock previousBlock)
    {
        throw new UnityException("This actually wasn't supposed to be called...");
    }

    public static TagRiverBlock createRiverComponent(TagRiverBlock previousBlock, RiverDirection goTowards, float size)
    {
        GameObject newRiverBlock = (GameObject)Instantiate(Resources.Load("Prefabs/Water/RiverBlock1"));
        newRiverBlock.transform.localScale = new Vector3(newRiverBlock.transform.localScale.x*size, newRiverBlock.transform.localScale.y*size, newRiverBlock.transform.localScale.z*size);
        RiverConnectorTop connectionPoint = newRiverBlock.GetComponentInChildren<RiverConnectorTop>();
        connectionPoint.connectWith(previousBlock, goTowards);
        return newRiverBlock.GetComponent<TagRiverBlock>();
    }
}
