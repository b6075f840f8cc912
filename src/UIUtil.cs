/*
 * Lets Lua functions handle uGUI events: each helper adds a listener that calls the Lua function
 * with the control and the event value. Every call adds another listener, and a null function is
 * checked at event time.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using LuaInterface;
using UnityEngine.UI;

public class MetroOnDrag
{
    public bool isSrcollBegin;
    public bool canSrcoll;
    public bool hasSrcollEnd;
    public PointerEventData eventData;
}

public class UIUtil
{
    public static void AddToggleListener(Toggle toggle, LuaFunction func)
    {
        toggle.onValueChanged.AddListener((arg0) =>
        {
            if (func != null)
            {
                func.Call(toggle, arg0);
            }
        });
    }

    public static void AddInputFieldListener(InputField field, LuaFunction func)
    {
        field.onEndEdit.AddListener((arg0) =>
        {
            if (func != null)
            {
                func.Call(field, arg0);
            }
        });
    }
}
