/*
 * Exposes PlatFormMgr to Lua under that name with object as its base type. Lua gets a
 * parameterless New, the static Inst and three instance methods called with colon syntax.
 * StartAutoRegister and CheckCellphoneType push their bool result, while QuitProgram takes a bool
 * and pushes nothing.
 */
using System;
using LuaInterface;

public class PlatFormMgrWrap
	{
    public PlatFormMgrWrap() { }
    #region method

    private static System.Type classType = typeof(PlatFormMgr);
    
    public static void Register(System.IntPtr L)
		{
        LuaMethod[] methods = new LuaMethod[] {
              new LuaMethod("StartAutoRegister", StartAutoRegister),
              new LuaMethod("QuitProgram", QuitProgram),
              new LuaMethod("CheckCellphoneType", CheckCellphoneType),
              new LuaMethod("New", _CreatePlatFormMgr),
              new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[] {
              new LuaField("Inst", get_Inst, null),
        };

        LuaScriptMgr.RegisterLib(L, "PlatFormMgr", typeof(PlatFormMgr), methods, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreatePlatFormMgr(IntPtr L)
		{
        // Only New() with no arguments constructs an instance; any argument leads to the error
        // branch.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
				{
            PlatFormMgr obj = new PlatFormMgr();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
		 else {
            LuaDLL.luaL_error(L, "invalid arguments to method: PlatFormMgr.New");
        }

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
        // Inst is static, so the stack is not read.
        LuaScriptMgr.PushObject(L, PlatFormMgr.Inst);
        return 1;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StartAutoRegister(IntPtr L)
		{
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Slot 1 must hold the PlatFormMgr self, and the bool result is the one value returned.
        PlatFormMgr obj = (PlatFormMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlatFormMgr");
        bool o = obj.StartAutoRegister();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int QuitProgram(IntPtr L)
		{
        LuaScriptMgr.CheckArgsCount(L, 2);
        PlatFormMgr obj = (PlatFormMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlatFormMgr");
        // Slot 2 is the flag passed to QuitProgram, as in mgr:QuitProgram(true); no result is
        // pushed.
        bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
        obj.QuitProgram(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CheckCellphoneType(IntPtr L)
		{
        LuaScriptMgr.CheckArgsCount(L, 1);
        PlatFormMgr obj = (PlatFormMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "PlatFormMgr");
        // Same pattern as StartAutoRegister: self only, one bool pushed back.
        bool o = obj.CheckCellphoneType();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    #endregion
}
