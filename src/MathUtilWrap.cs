/*
 * Binds the static MathUtil helpers into a Lua library named MathUtil. Each callback reads its
 * arguments off the Lua stack, calls the matching MathUtil method and pushes the single result.
 * New is bound to a callback that always raises an error, so scripts can't build an instance.
 */
using System;
using LuaInterface;

public class MathUtilWrap
{
	static Type classType = typeof(MathUtil);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetTrigNum", GetTrigNum),
			new LuaMethod("Normalize", Normalize),
			new LuaMethod("Lerp", Lerp),
			new LuaMethod("New", _CreateMathUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Registered with only a name and methods, with no type, fields or base type, unlike the
		// instance classes in the other wrappers.
		LuaScriptMgr.RegisterLib(L, "MathUtil", regs);
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateMathUtil(System.IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so the return 0 below is never
		// reached.
		LuaDLL.luaL_error(L, "MathUtil class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetTrigNum(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua numbers are doubles, and the float cast rounds them, so 0.1 arrives as the nearest
		// float, about 0.100000001.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float o = MathUtil.GetTrigNum(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Normalize(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
		UnityEngine.Vector3 o = MathUtil.Normalize(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lerp(System.IntPtr L)
	{
		// Three number arguments are passed to MathUtil.Lerp in stack order, first to third, each
		// rounded to float.
		LuaScriptMgr.CheckArgsCount(L, 3);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		float o = MathUtil.Lerp(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
