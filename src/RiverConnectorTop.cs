/*
 * Attaches a new block after the previous one: links both ways, turns it to the previous heading
 * plus a fixed turn, and moves its top connector onto the previous bottom connector.
 */
using UnityEngine;

public class RiverConnectorTop : RiverConnector
{
    public void connectWith(TagRiverBlock riverBefore, RiverDirection newDirection)
    {
        TagRiverBlock thisRiverBlock = GetComponentInParent<TagRiverBlock>();

        connectedTo = riverBefore;

        if (riverBefore == null)
        {
            throw new UnityException("River is not supposed to be null :(");
        }

        RiverConnectorBottom prevConnector = riverBefore.GetComponentInChildren<RiverConnectorBottom>();
        RiverConnectorTop thisConnector = this;

        prevConnector.connectedTo = thisRiverBlock;

        thisRiverBlock.transform.Rotate(riverBefore.transform.rotation.eulerAngles);

        // Integer division gives -15 degrees; LEFT flips it to +15, STRAIGHT sets 0, and any other
        // direction keeps -15.
        int turnAngle = -90/6;

        if (newDirection == RiverDirection.LEFT)
        {
            turnAngle = -turnAngle;
        }

        if (newDirection == RiverDirection.STRAIGHT)
        {
            turnAngle = 0;
        }

        thisRiverBlock.transform.Rotate(new Vector3(0, 0, turnAngle));

        Vector3 delta = calculateRequiredDelta(prevConnector.transform, thisConnector.transform);

        thisRiverBlock.transform.position += delta;
    }

    private Vector3 calculateRequiredDelta(Transform @from, Transform to)
    {
        Vector3 f = @from.TransformPoint(Vector3.zero);
        Vector3 t = to.TransformPoint(Vector3.zero);
        // MoveTowards stops at most 0.0001 from f toward t, so the top connector lands on the
        // bottom one within that margin; f (0,10), t (3,4) gives about (-3,6).
        Vector3 delta = Vector3.MoveTowards(f, t, 0.0001f) - t;
        return delta;
    }
}
