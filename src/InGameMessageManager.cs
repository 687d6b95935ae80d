/*
 * Queues in-game messages so that only one shows at a time. A new message is shown at once when no
 * InGameMessage exists in the scene; otherwise it waits in a list until the displayed one is
 * destroyed and reports back.
 */
using System.Collections.Generic;
using UnityEngine;

public class InGameMessageManager {

    /// <summary>
    /// Created lazily on the first getInstance call.
    /// </summary>
    private static InGameMessageManager instance = null;

    private List<InGameMessageContent> messages;

    private InGameMessageManager()
    {
        messages = new List<InGameMessageContent>();
    }

    public static InGameMessageManager getInstance()
    {
        if(instance == null) {
            instance = new InGameMessageManager();
        }
        return instance;
    }


    public void addMessage(InGameMessageContent message)
    {
        if (this.isMessageDisplayed())
        {
            messages.Add(message);
            return;
        }

        this.displayMessage(message);
    }
    
    public void addMessage(string text, InGameMessagePosition position)
    {
        this.addMessage(new InGameMessageContent(text, position));
    }

    public bool isMessageDisplayed()
    {
        if(Object.FindObjectOfType<InGameMessage>() != null)
        {
            return true;
        }
        return false;
    }

    public void displayMessage(InGameMessageContent message)
    {
        // If no overlay exists, instantiate returns null, and this message is dropped rather than
        // put back in the queue.
        InGameMessage.instantiate(message.Message, message.Position);
    }

    public void displayNextMessage()
    {
        if(this.messages.Count == 0) { return; }
        
        // First in, first out: the oldest pending message is taken from the front of the list.
        InGameMessageContent imc = this.messages[0];
        this.messages.Remove(imc);
        this.displayMessage(imc);
    }

    public void notifyCurrentMessageDeparting()
    {
        this.displayNextMessage();
    }
}
