using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Posts by name: every live observer of a name gets SendMessage(name, notification). Destroyed
/// observers are dropped when a post finds them.
/// </summary>
public class NotificationCenter
{
    static NotificationCenter defaultCenter;

    public static NotificationCenter DefaultCenter
    {
        get
        {
            if (defaultCenter == null)
            {
                defaultCenter = new NotificationCenter();
            }
            return defaultCenter;
        }
    }

    Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
        {
            observers[name] = new List<Component>();
        }
        if (!observers[name].Contains(observer))
        {
            observers[name].Add(observer);
        }
    }

    public void PostNotification(Component sender, string name)
    {
        if (!observers.ContainsKey(name))
        {
            return;
        }
        observers[name].RemoveAll(observer => observer == null);
        Notification notification = new Notification(sender, name);
        // A copy, so an observer may add or go away while the post runs.
        foreach (Component observer in observers[name].ToArray())
        {
            if (observer != null)
            {
                observer.SendMessage(name, notification);
            }
        }
    }
}
