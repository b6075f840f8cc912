/*
 * Exposes TickMgr to Lua as "TickMgr": seven instance methods, Init, a read-only Inst field, New
 * and __eq. Each instance wrapper checks the argument count including self and reads the TickMgr
 * from slot 1. Where there is a tick, it is read from slot 2 as a .NET object implementing ITick
 * or IRenderTick. The call is then forwarded to the TickMgr method of the same name, and the two
 * Contains calls push a bool. Lua reaches the manager through Inst, since New always raises an
 * error.
 */
using System;
using UnityEngine;
using LuaInterface;

public class TickMgrWrap
{
    static Type classType = typeof(TickMgr);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("AddLateUpdate", AddLateUpdate),
            new LuaMethod("AddTick", AddTick),
            new LuaMethod("RemoveTick", RemoveTick),
            new LuaMethod("Contains", Contains),
            new LuaMethod("AddRenderTick", AddRenderTick),
            new LuaMethod("RemoveRenderTick", RemoveRenderTick),
            new LuaMethod("ContainsRenderTick", ContainsRenderTick),
            new LuaMethod("Init", Init),
            new LuaMethod("New", _CreateTickMgr),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        // Inst is given a null setter, which leaves it read-only from Lua.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Inst", get_Inst, null),
        };

        LuaScriptMgr.RegisterLib(L, "TickMgr", typeof(TickMgr), regs, fields, typeof(MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateTickMgr(IntPtr L)
    {
        LuaDLL.luaL_error(L, "TickMgr class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Inst(IntPtr L)
    {
        // Reading Inst from Lua may create the manager: TickMgr.Inst adds a component on a new
        // GameObject named TickMgr when none has woken yet.
        LuaScriptMgr.Push(L, TickMgr.Inst);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddLateUpdate(IntPtr L)
    {
        // The two arguments are the manager and the tick, so Lua calls this with a colon, as in
        // mgr:AddLateUpdate(t). A null tick is ignored and a duplicate is not added. The tick is
        // later called in LateUpdate with count 1 and a delta time of 0.
        LuaScriptMgr.CheckArgsCount(L, 2);
        TickMgr obj = (TickMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TickMgr");
        ITick tick = (ITick)LuaScriptMgr.GetNetObject(L, 2, typeof(ITick));
        obj.AddLateUpdate(tick);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddTick(IntPtr L)
    {
        // Ticks added here run in FixedUpdate with count 1 and Time.fixedDeltaTime.
        LuaScriptMgr.CheckArgsCount(L, 2);
        TickMgr obj = (TickMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TickMgr");
        ITick tick = (ITick)LuaScriptMgr.GetNetObject(L, 2, typeof(ITick));
        obj.AddTick(tick);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RemoveTick(IntPtr L)
    {
        // Removes only from the FixedUpdate list; a tick added through AddLateUpdate stays in the
        // LateUpdate list, and Contains also checks only the FixedUpdate list.
        LuaScriptMgr.CheckArgsCount(L, 2);
        TickMgr obj = (TickMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TickMgr");
        ITick tick = (ITick)LuaScriptMgr.GetNetObject(L, 2, typeof(ITick));
        obj.RemoveTick(tick);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Contains(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        TickMgr obj = (TickMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TickMgr");
        ITick tick = (ITick)LuaScriptMgr.GetNetObject(L, 2, typeof(ITick));
        bool result = obj.Contains(tick);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddRenderTick(IntPtr L)
    {
        // Render ticks run in Update with count = (int)(Time.deltaTime / Time.fixedDeltaTime): a
        // 0.05 s frame with a 0.02 s fixed step gives 2, and a frame shorter than the fixed step
        // gives 0.
        LuaScriptMgr.CheckArgsCount(L, 2);
        TickMgr obj = (TickMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TickMgr");
        IRenderTick tick = (IRenderTick)LuaScriptMgr.GetNetObject(L, 2, typeof(IRenderTick));
        obj.AddRenderTick(tick);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RemoveRenderTick(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        TickMgr obj = (TickMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TickMgr");
        IRenderTick tick = (IRenderTick)LuaScriptMgr.GetNetObject(L, 2, typeof(IRenderTick));
        obj.RemoveRenderTick(tick);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ContainsRenderTick(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        TickMgr obj = (TickMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TickMgr");
        IRenderTick tick = (IRenderTick)LuaScriptMgr.GetNetObject(L, 2, typeof(IRenderTick));
        bool result = obj.ContainsRenderTick(tick);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Init(IntPtr L)
    {
        // Takes only self; TickMgr.Init replaces all three lists with new empty ones, so every
        // registered tick stops being called.
        LuaScriptMgr.CheckArgsCount(L, 1);
        TickMgr obj = (TickMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TickMgr");
        obj.Init();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool equal = left == right;
        LuaScriptMgr.Push(L, equal);
        return 1;
    }
}
