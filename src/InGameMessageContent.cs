/*
 * A pair of message text and screen position, set once in the constructor and queued by
 * InGameMessageManager until it can be shown.
 */
using UnityEngine;

public class InGameMessageContent
{
    public string Message { get; private set; }
    public InGameMessagePosition Position { get; private set; }

    public InGameMessageContent(string message, InGameMessagePosition position)
    {
        this.Message = message;
        this.Position = position;
    }
}
