/*
 * A UI message panel. instantiate loads a Low or Mid prefab, parents it under the in-game overlay
 * and sets its text. Start plays the fly-in, and OnDestroy tells InGameMessageManager, so the next
 * queued message can appear.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class InGameMessage : CustomPanel
{    
    public InGameMessage()
    {
    }

    // Use this for initialization
    void Start()
    {
        this.flyInPanel(GetComponent<RectTransform>(), true);
    }

    public static InGameMessage instantiate(string text, InGameMessagePosition position)
    {
        string suffix = position == InGameMessagePosition.LOW ? "Low" : "Mid";

        var uiParent = GameObject.FindObjectOfType<TagInGameUiOverlay>();
        // Without an overlay in the scene nothing is created, and the caller receives null.
        if (!uiParent) { return null; }
        GameObject messageObject = Object.Instantiate(Resources.Load("Prefabs/UI/InGameMessages/InGameMessage_" + suffix)) as GameObject;
        Transform parent = GameObject.FindObjectOfType<TagInGameUiOverlay>().transform;
        messageObject.transform.SetParent(parent);

        RectTransform rt = messageObject.GetComponent<RectTransform>();
        var message = messageObject.GetComponent<InGameMessage>();
        message.setText(text);

        return message;
    }

    public void setText(string text)
    {
        GetComponentInChildren<Text>().text = text;
    }

    private void OnDestroy()
    {
        // Destroying a message is what advances the queue: the manager then shows the next pending
        // message, if there is one.
        if (InGameMessageManager.getInstance() != null)
        {
            InGameMessageManager.getInstance().notifyCurrentMessageDeparting();
        }
    }
}
