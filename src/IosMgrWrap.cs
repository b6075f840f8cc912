/*
 * Exposes the IosMgr component to Lua scripts. Register builds a table of static callbacks and one
 * field accessor pair, then passes them to LuaScriptMgr.RegisterLib under the Lua name "IosMgr",
 * with MonoBehaviour as the base type. Most callbacks check the Lua argument count, read arguments
 * by stack position, call the matching IosMgr member, and return the number of values they pushed.
 * Static members take no self. Instance members expect the IosMgr object at stack index 1, so Lua
 * must call them with colon syntax. The only state held here is the cached classType.
 */
using System;
using LuaInterface;

public class IosMgrWrap
{
	public static void Register(IntPtr L)
	{
		// "New" maps to a callback that only raises an error, so Lua cannot construct IosMgr.
		// "__eq" supplies the equality metamethod.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CanPurchase", CanPurchase),
			new LuaMethod("BuySomething", BuySomething),
			new LuaMethod("RestoreBuy", RestoreBuy),
			new LuaMethod("TokenRegister", TokenRegister),
			new LuaMethod("StartLocationServer", StartLocationServer),
			new LuaMethod("StopLocationServer", StopLocationServer),
			new LuaMethod("IosCallback", IosCallback),
			new LuaMethod("StoreDeviceToken", StoreDeviceToken),
			new LuaMethod("GetWXResult", GetWXResult),
			new LuaMethod("ShareContent", ShareContent),
			new LuaMethod("ChoosePhoto", ChoosePhoto),
			new LuaMethod("LocalPush", LocalPush),
			new LuaMethod("ClearPush", ClearPush),
			new LuaMethod("New", _CreateIosMgr),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// deviceToken is reachable from Lua as a property through this getter and setter pair.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("deviceToken", get_deviceToken, set_deviceToken),
		};

		LuaScriptMgr.RegisterLib(L, "IosMgr", typeof(IosMgr), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateIosMgr(IntPtr L)
	{
		// luaL_error raises a Lua error instead of returning normally, so the return value is not
		// what the caller sees.
		LuaDLL.luaL_error(L, "IosMgr class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Cached once and pushed by GetClassType, so Lua can obtain the C# Type object.
	/// </summary>
	static Type classType = typeof(IosMgr);

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
        // Returning 1 tells Lua that one value was left on the stack.
        LuaScriptMgr.Push(L, classType);
        return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_deviceToken(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		IosMgr obj = (IosMgr)o;

		// A null object means index 1 was not an IosMgr. The error message separates a Lua table,
		// which lacks this member, from a nil or other value.
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name deviceToken");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index deviceToken on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.deviceToken);
        return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_deviceToken(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		IosMgr obj = (IosMgr)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name deviceToken");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index deviceToken on a nil value");
			}
		}

		// The setter receives the object at index 1 and the value at index 3, so the new string is
		// read from index 3.
		obj.deviceToken = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CanPurchase(IntPtr L)
	{
		// CanPurchase is static, so no self is expected and the count must be exactly zero.
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = IosMgr.CanPurchase();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BuySomething(IntPtr L)
	{
		// The four strings are passed through in the same order Lua supplied them.
		LuaScriptMgr.CheckArgsCount(L, 4);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		string arg3 = LuaScriptMgr.GetLuaString(L, 4);
		IosMgr.BuySomething(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RestoreBuy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		IosMgr.RestoreBuy();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TokenRegister(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		IosMgr.TokenRegister();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StartLocationServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The count of 1 is only the self argument. GetUnityObjectSelf reads it from index 1,
		// using "IosMgr" as the type name.
		IosMgr obj = (IosMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IosMgr");
		obj.StartLocationServer();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopLocationServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosMgr obj = (IosMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IosMgr");
		obj.StopLocationServer();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IosCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Two arguments means self plus the one string passed on to IosMgr.
		IosMgr obj = (IosMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IosMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.IosCallback(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StoreDeviceToken(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosMgr obj = (IosMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IosMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.StoreDeviceToken(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetWXResult(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosMgr obj = (IosMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IosMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.GetWXResult(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShareContent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		IosMgr obj = (IosMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IosMgr");
		// Lua numbers arrive as doubles, and the int cast truncates toward zero. For example, 2.9
		// becomes 2 and -1.5 becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		obj.ShareContent(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ChoosePhoto(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosMgr obj = (IosMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IosMgr");
		obj.ChoosePhoto();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LocalPush(IntPtr L)
	{
		// Five arguments means self, three strings and a trailing boolean.
		LuaScriptMgr.CheckArgsCount(L, 5);
		IosMgr obj = (IosMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IosMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		obj.LocalPush(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearPush(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosMgr obj = (IosMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IosMgr");
		obj.ClearPush();
		return 0;
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as casts give null for values that are not UnityEngine.Object. The comparison then
        // uses UnityEngine.Object's overloaded ==, under which a destroyed object equals null.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        // The boolean result is pushed, and returning 1 reports that single value to Lua.
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
