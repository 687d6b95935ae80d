/// <summary>
/// Trailing connector of a block; connectedTo holds the block attached after it.
/// </summary>
public class RiverConnectorBottom : RiverConnector
{

}
