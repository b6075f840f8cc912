/*
 * Exposes LogMgr to Lua in the same way LoadMgr is exposed. Register pairs Lua-visible names with
 * static callbacks, adds a getter-only Inst field and passes both to LuaScriptMgr.RegisterLib.
 * Instance callbacks expect the LogMgr at stack index 1 with its arguments after it, forward the
 * call, and push nothing back.
 */
using System;
using LuaInterface;

public class LogMgrWrap
{
	private static Type classType = typeof(LogMgr);

	public static void Register(IntPtr L)
	{
		// Apart from New and GetClassType, every entry needs a LogMgr instance at index 1.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("RegisterErrorCallback", RegisterErrorCallback),
			new LuaMethod("OnScriptException", OnScriptException),
			new LuaMethod("Update", Update),
			new LuaMethod("AddCallback", AddCallback),
			new LuaMethod("RemoveCallBack", RemoveCallBack),
			new LuaMethod("New", _CreateLogMgr),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Inst", get_Inst, null),
		};

		LuaScriptMgr.RegisterLib(L, "LogMgr", typeof(LogMgr), regs, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLogMgr(IntPtr L)
	{
		// Only a zero-argument call constructs an instance. Any argument at all leads to the error
		// branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LogMgr obj = new LogMgr();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: LogMgr.New");
		}
	}

	/// <summary>
	/// Push the class type onto the stack
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Inst(IntPtr L)
	{
		// Inst is read statically, so no stack argument is consulted.
		LuaScriptMgr.PushObject(L, LogMgr.Inst);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// A count of 1 means the instance is the only value allowed.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LogMgr obj = (LogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LogMgr");
		obj.Init();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LogMgr obj = (LogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LogMgr");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RegisterErrorCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LogMgr obj = (LogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LogMgr");
		// The callback is a LuaHelper.CECCallBack delegate, or a Lua function that GetNetObject turns
		// into one. Other values fail GetNetObject's type check.
		LuaHelper.CECCallBack arg0 = (LuaHelper.CECCallBack)LuaScriptMgr.GetNetObject(L, 2, typeof(LuaHelper.CECCallBack));
		obj.RegisterErrorCallback(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnScriptException(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LogMgr obj = (LogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LogMgr");
		// The message text is read from index 2 as a Lua string.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnScriptException(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LogMgr obj = (LogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LogMgr");
		// GetNumber yields a double. The int cast truncates toward zero, so 2.7 becomes 2, and the
		// second value is narrowed to float.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.Update(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LogMgr obj = (LogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LogMgr");
		// The callback at index 2 is converted with a type check against Action<string>.
		Action<string> arg0 = (Action<string>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<string>));
		obj.AddCallback(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveCallBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LogMgr obj = (LogMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LogMgr");
		// RemoveCallBack converts its argument exactly as AddCallback does before forwarding it.
		Action<string> arg0 = (Action<string>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<string>));
		obj.RemoveCallBack(arg0);
		return 0;
	}
}
