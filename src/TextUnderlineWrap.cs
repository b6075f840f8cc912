/*
 * Exposes TextUnderline to Lua under the name "TextUnderline": Register builds a method table and
 * four field accessors and passes them to LuaScriptMgr.RegisterLib, with MonoBehaviour as the base
 * type. Every getter and setter first resolves the component in stack slot 1 through GetTarget,
 * then moves one field between the Lua stack and the component. Lua cannot create the component
 * through New. Values set from Lua after TextUnderline.Start has run do not resize or recolor its
 * image, because Start reads them only once.
 */
using System;
using UnityEngine;
using LuaInterface;

public class TextUnderlineWrap
{
    static Type classType = typeof(TextUnderline);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("New", _CreateTextUnderline),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("textGo", get_textGo, set_textGo),
            new LuaField("height", get_height, set_height),
            new LuaField("yDeviation", get_yDeviation, set_yDeviation),
            new LuaField("color", get_color, set_color),
        };

        LuaScriptMgr.RegisterLib(L, "TextUnderline", typeof(TextUnderline), regs, fields, typeof(MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateTextUnderline(IntPtr L)
    {
        LuaDLL.luaL_error(L, "TextUnderline class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Reads the component from stack slot 1; a non-null object of another type makes the cast
    /// throw. When the slot yields null, the error text separates a table ("unknown member name")
    /// from any other value ("attempt to index ... on a nil value").
    /// </summary>
    static TextUnderline GetTarget(IntPtr L, string name)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TextUnderline obj = (TextUnderline)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name " + name);
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index " + name + " on a nil value");
            }
        }

        return obj;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_textGo(IntPtr L)
    {
        TextUnderline obj = GetTarget(L, "textGo");
        LuaScriptMgr.Push(L, obj.textGo);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_height(IntPtr L)
    {
        TextUnderline obj = GetTarget(L, "height");
        LuaScriptMgr.Push(L, obj.height);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_yDeviation(IntPtr L)
    {
        TextUnderline obj = GetTarget(L, "yDeviation");
        LuaScriptMgr.Push(L, obj.yDeviation);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_color(IntPtr L)
    {
        TextUnderline obj = GetTarget(L, "color");
        LuaScriptMgr.Push(L, obj.color);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_textGo(IntPtr L)
    {
        TextUnderline obj = GetTarget(L, "textGo");
        // Setters take the new value from stack slot 3, the target having been read from slot 1 by
        // GetTarget; a textGo set here is only used if it is in place before Start.
        obj.textGo = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_height(IntPtr L)
    {
        TextUnderline obj = GetTarget(L, "height");
        obj.height = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_yDeviation(IntPtr L)
    {
        TextUnderline obj = GetTarget(L, "yDeviation");
        obj.yDeviation = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_color(IntPtr L)
    {
        TextUnderline obj = GetTarget(L, "color");
        obj.color = LuaScriptMgr.GetColor(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Values that are not UnityEngine.Object become null through as, so two such values
        // compare equal; Unity objects are compared with UnityEngine.Object's own equality
        // operator.
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool equal = left == right;
        LuaScriptMgr.Push(L, equal);
        return 1;
    }
}
