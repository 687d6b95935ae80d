/*
 * Names each river block from Constants.BlockId at start. It finds neighbouring blocks through the
 * connectedTo links on its bottom and top connector children.
 */
using UnityEngine;

public class TagRiverBlock : MonoBehaviour {

	public int blockId;

    void Start()
    {
		blockId = Constants.BlockId;
		this.gameObject.name = "RiverBlock_" + blockId;
    }

    public TagRiverBlock getNextBlock()
    {
        RiverConnectorBottom connector = GetComponentInChildren<RiverConnectorBottom>();
        return connector.connectedTo;
    }

    public TagRiverBlock getPreviousBlock()
    {
        RiverConnectorTop connector = GetComponentInChildren<RiverConnectorTop>();
        return connector.connectedTo;
    }

}
