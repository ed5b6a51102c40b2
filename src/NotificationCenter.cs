/*
 * Sends each named notification by SendMessage: it calls the method of that name on each
 * registered component and passes the sender. A component is registered once per name, and
 * destroyed ones are dropped before each post. Posting a name with no observers does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class NotificationCenter
{
    public class Notification
    {
        public Component sender;
    }

    static NotificationCenter defaultCenter;
    Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public static NotificationCenter DefaultCenter
    {
        get
        {
            if (defaultCenter == null)
                defaultCenter = new NotificationCenter();
            return defaultCenter;
        }
    }

    public void AddObserver(Component observer, string name)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list))
            observers[name] = list = new List<Component>();
        if (!list.Contains(observer))
            list.Add(observer);
    }

    public void PostNotification(Component aSender, string aName)
    {
        List<Component> list;
        if (!observers.TryGetValue(aName, out list))
            return;
        list.RemoveAll(o => o == null);
        Notification note = new Notification { sender = aSender };
        // Loops over a copy, so an observer that registers during the post doesn't break the loop.
        foreach (Component observer in list.ToArray())
            observer.SendMessage(aName, note);
    }
}
