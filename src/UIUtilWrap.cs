/*
 * Registers UIUtil with Lua under "UIUtil", with no fields and object as the base type. The two
 * wrappers read a control from slot 1 and a Lua function from slot 2, then forward them to the
 * static UIUtil helpers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

public class UIUtilWrap
{
    static Type classType = typeof(UIUtil);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("AddToggleListener", AddToggleListener),
            new LuaMethod("AddInputFieldListener", AddInputFieldListener),
            new LuaMethod("New", _CreateUIUtil),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "UIUtil", typeof(UIUtil), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateUIUtil(IntPtr L)
    {
        // New succeeds only with no arguments, pushing a fresh UIUtil; any argument makes it raise
        // an error.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            UIUtil obj = new UIUtil();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: UIUtil.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddToggleListener(IntPtr L)
    {
        // The helpers are static, so exactly two arguments are expected and there is no self: call
        // UIUtil.AddToggleListener(toggle, fn) with a dot, not a colon.
        LuaScriptMgr.CheckArgsCount(L, 2);
        Toggle toggle = (Toggle)LuaScriptMgr.GetUnityObject(L, 1, typeof(Toggle));
        LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
        UIUtil.AddToggleListener(toggle, func);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddInputFieldListener(IntPtr L)
    {
        // The Lua function later receives the field and its text when editing ends.
        LuaScriptMgr.CheckArgsCount(L, 2);
        InputField field = (InputField)LuaScriptMgr.GetUnityObject(L, 1, typeof(InputField));
        LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
        UIUtil.AddInputFieldListener(field, func);
        return 0;
    }
}
