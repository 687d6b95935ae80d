/*
 * Spawns a notification canvas prefab showing a message. The prefab is chosen by the first slot
 * index not used by any NotificationMessage already in the scene; when all slots are taken,
 * nothing is spawned.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class NotificationFactory : MonoBehaviour
{

    public static void generateNotifiation(string message)
    {
        string suffix = getSuffix();
        if (suffix == null)
        {
            return;
        }

        GameObject notificationCanvas = Object.Instantiate(
            Resources.Load("Prefabs/UI/NotificationCanvas/NotificationCanvas" + suffix)) as GameObject;

        notificationCanvas.GetComponentInChildren<UnityEngine.UI.Text>().text = message;
    }



    private static string getSuffix()
    {
        List<NotificationMessage> messages =
            Object.FindObjectsOfType<NotificationMessage>().ToList();

        // With no notifications present, slot "1" is used without scanning, so the first
        // notification loads NotificationCanvas1.
        if(messages.Count ==0)
        {
            return "1";
        }

        const int maximum = 3;
        // Checks slots 0, 1 and 2 in order. Existing indices 0 and 2 give "1", and with all three
        // taken the method returns null.
        for (int i = 0; i < maximum; i++)
        {
            bool free = true;
            foreach (NotificationMessage message in messages)
            {
                if (message.index == i)
                {
                    free = false;
                }
            }

            if (free)
            {
                return string.Empty + i;
            }
        }

        Debug.LogWarning("Unable to find a free place to put a Notification message :(");
        return null;
    }
}
