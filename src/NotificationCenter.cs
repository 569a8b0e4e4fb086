using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The one center that hands each posted notification to the observers of its name.
/// </summary>
public class NotificationCenter
{
    private static NotificationCenter defaultCenter;

    private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public static NotificationCenter DefaultCenter()
    {
        if (defaultCenter == null)
        {
            defaultCenter = new NotificationCenter();
        }
        return defaultCenter;
    }

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
        {
            observers[name] = new List<Component>();
        }
        observers[name].Add(observer);
    }

    public void PostNotification(Component aSender, string aName)
    {
        Notification notification = new Notification(aSender, aName);
        if (observers.ContainsKey(aName))
        {
            // Observers destroyed with their scene are passed over.
            foreach (Component observer in observers[aName].ToArray())
            {
                if (observer)
                {
                    observer.SendMessage(aName, notification);
                }
            }
        }
    }
}
