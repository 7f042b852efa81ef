/*
 * Keeps pending notification IDs; AttemptRemoveNotification removes only the first match, so an ID
 * added twice needs two removals.
 */
using System.Collections.Generic;
using UnityEngine;

public class NotificationsController : MonoBehaviour
{
    public static NotificationsController Instance;

    public List<string> notificationIDs = new List<string>();

    void Awake()
    {
        Instance = this;
    }

    public void AttemptRemoveNotification(string notificationID)
    {
        notificationIDs.Remove(notificationID);
    }
}
