/*
 * Keeps a list of callbacks for each event type string and calls them in the order they were added
 * when an event of that type is dispatched. A callback already in a type's list is not added
 * again.
 */
using System;
using System.Collections.Generic;

public class EventDispatcher
{
    private Dictionary<string, List<Action<IEvent>>> listeners = new Dictionary<string, List<Action<IEvent>>>();

    public void AddEventListener(string type, Action<IEvent> function)
    {
        List<Action<IEvent>> list;
        if (!listeners.TryGetValue(type, out list))
        {
            list = new List<Action<IEvent>>();
            listeners.Add(type, list);
        }
        if (!list.Contains(function))
        {
            list.Add(function);
        }
    }

    public void RemoveEventListener(string type, Action<IEvent> function)
    {
        List<Action<IEvent>> list;
        if (listeners.TryGetValue(type, out list))
        {
            list.Remove(function);
        }
    }

    public void DispatchEvent(IEvent e)
    {
        List<Action<IEvent>> list;
        if (listeners.TryGetValue(e.Type, out list))
        {
            //监听者可能在回调里移除自己
            foreach (Action<IEvent> function in list.ToArray())
            {
                // Because the list is copied before the loop, a listener added or removed during
                // dispatch takes effect from the next dispatch. A listener removed by an earlier
                // callback still runs this time.
                function(e);
            }
        }
    }

    public void RemoveListeners(string type)
    {
        listeners.Remove(type);
    }

    public void RemoveAllListener()
    {
        listeners.Clear();
    }
}
