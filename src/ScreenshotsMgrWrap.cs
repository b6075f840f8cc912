/*
 * Exposes ScreenshotsMgr to Lua under the name "ScreenshotsMgr" as a plain .NET class, with a
 * zero-argument New and a read-only Inst field. Each method wrapper checks the slot count, which
 * includes the instance in slot 1. It converts the remaining slots to the C# parameter types,
 * forwards the call and returns no values to Lua.
 */
using System;
using LuaInterface;

public class ScreenshotsMgrWrap
{
	public ScreenshotsMgrWrap()
	{
	}

	private static Type classType = typeof(ScreenshotsMgr);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{

			new LuaMethod("Init", Init),	
			new LuaMethod("DesShot", DesShot),	
			new LuaMethod("StartShare", StartShare),	
			new LuaMethod("StartCapScreenshot", StartCapScreenshot),	
			new LuaMethod("SetTouxiang", SetTouxiang),	
            new LuaMethod("New", _CreateScreenshotsMgr),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Inst has no setter callback, so Lua can read the shared instance but cannot replace it.
		LuaField[] fields = new LuaField[]{
			new LuaField("Inst", get_Inst, null),
		};

		LuaScriptMgr.RegisterLib(L, "ScreenshotsMgr", typeof(ScreenshotsMgr), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateScreenshotsMgr(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments constructs an object. Any argument leads to the error
		// below.
		if (count == 0)
		{
			ScreenshotsMgr obj = new ScreenshotsMgr();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: ScreenshotsMgr.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType (IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Inst(IntPtr L)
    {
        LuaScriptMgr.PushObject(L, ScreenshotsMgr.Inst);
		return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ScreenshotsMgr obj = (ScreenshotsMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ScreenshotsMgr");
		// Slot 2 must hold a Unity object castable to MonoBehaviour. It is fetched with the
		// Unity-object accessor, not the plain .NET one.
		UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.MonoBehaviour));
		obj.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DesShot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ScreenshotsMgr obj = (ScreenshotsMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ScreenshotsMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.DesShot(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartShare(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		ScreenshotsMgr obj = (ScreenshotsMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ScreenshotsMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Slot 3 must already hold a .NET Action object on the Lua side. It is fetched as a
		// wrapped .NET object and cast to Action, not built from a Lua function here.
		Action arg1 = (Action)LuaScriptMgr.GetNetObject(L, 3, typeof(Action));
		obj.StartShare(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartCapScreenshot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ScreenshotsMgr obj = (ScreenshotsMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ScreenshotsMgr");
		obj.StartCapScreenshot();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTouxiang(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ScreenshotsMgr obj = (ScreenshotsMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ScreenshotsMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.SetTouxiang(arg0);
		return 0;
	}

}
