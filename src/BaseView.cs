/*
 * Base for UI view components. It wraps a private EventDispatcher that is created in the
 * constructor and cleared by Dispose. It looks up descendant objects by the '|' name patterns of
 * GameUITools.FindByName, and switches visibility through Show. Subclasses can override ToShow to
 * react to a visibility change and call BaseShow to activate or deactivate the object.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BaseView : MonoBehaviour, IDisposable
{
    private List<string> nameList;
    protected EventDispatcher dispatcher;
    public bool isShowing = false;

    public void AddEventListener(string type, Action<IEvent> function)
    {
        dispatcher.AddEventListener(type, function);
    }

    public void RemoveEventListener(string type, Action<IEvent> function)
    {
        dispatcher.RemoveEventListener(type, function);
    }

    public void DispatchEvent(IEvent e)
    {
        dispatcher.DispatchEvent(e);
    }

    public void RemoveListeners(string type)
    {
        dispatcher.RemoveListeners(type);
    }

    public void RemoveAllListener()
    {
        dispatcher.RemoveAllListener();
    }

    public BaseView()
    {
        dispatcher = new EventDispatcher();
    }

    public GameObject Find(string name)
    {
        // The descendant path list is built on the first lookup and reused, so objects added
        // afterwards aren't found by name.
        if (nameList == null)
        {
            nameList = GameUITools.GetAllFindNames(gameObject);
        }
        return GameUITools.FindByName(gameObject, nameList, name);
    }

    public T Find<T>(string name) where T : Component
    {
        GameObject obj = Find(name);
        if (obj != null)
        {
            // A missing component is added, so the result is null only when no object matches.
            T comp = obj.GetComponent<T>();
            if (comp == null)
            {
                comp = obj.AddComponent<T>();
            }
            return comp;
        }
        return default(T);
    }

    /// <summary>
    /// Each name gets an entry, null when not found, so the list lines up with names.
    /// </summary>
    public List<GameObject> Find(params string[] names)
    {
        List<GameObject> list = new List<GameObject>();
        foreach (string str in names)
        {
            list.Add(Find(str));
        }
        return list;
    }

    public List<T> Find<T>(params string[] names) where T : Component
    {
        List<T> list = new List<T>();
        foreach (string str in names)
        {
            list.Add(Find<T>(str));
        }
        return list;
    }

    //--------从begin-end的顺序找--以name作为名称的头
    public List<GameObject> Find(string name, int begin, int end)
    {
        // Both bounds are inclusive: ("Item", 1, 3) looks up Item1, Item2 and Item3.
        List<string> list = new List<string>();
        for (int i = begin; i <= end; i++)
        {
            list.Add(name + i);
        }
        return Find(list.ToArray());
    }

    public List<T> Find<T>(string name, int begin, int end) where T : Component
    {
        List<string> list = new List<string>();
        for (int i = begin; i <= end; i++)
        {
            list.Add(name + i);
        }
        return Find<T>(list.ToArray());
    }

    public void Show()
    {
        // Toggles by flipping the current visibility.
        Show(!isShowing);
    }

    public void Show(bool isShowing)
    {
        // ToShow runs only on an actual change, so a repeated call with the same value does
        // nothing.
        if (this.isShowing != isShowing)
        {
            this.isShowing = isShowing;
            ToShow();
        }
    }

    protected virtual void ToShow()
    {
        BaseShow();
    }

    protected virtual void BaseShow()
    {
        gameObject.SetActive(isShowing);
    }

    public void Destroy()
    {
        Dispose();
        GameObject.Destroy(gameObject);
    }

    public virtual void Dispose()
    {
        // After this the dispatcher is null, so the listener methods above must not be called on a
        // disposed view.
        RemoveAllListener();
        dispatcher = null;
    }
}
