/*
 * Message handed to observers: the posting component and the notification's name.
 */
using UnityEngine;

public class Notification
{
    public Component sender;
    public string name;

    public Notification(Component sender, string name)
    {
        this.sender = sender;
        this.name = name;
    }
}
