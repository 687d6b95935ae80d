/*
 * Marks a live notification and holds its slot index, which NotificationFactory reads to find a
 * free slot.
 */
using UnityEngine;

public class NotificationMessage : MonoBehaviour
{
    public int index;
    public NotificationMessage()
    {
    }
}
