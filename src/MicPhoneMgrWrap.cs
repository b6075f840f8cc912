/*
 * Exposes MicPhoneMgr to Lua as a class with a constructor, three instance methods, a read-only
 * static Inst and a read-only Volume property. Instance methods take self from stack slot 1 with
 * GetNetObjectSelf, read any further arguments by position and call straight through. Volume's
 * getter instead uses GetLuaObject and raises its own error when self is missing. Registration
 * passes object as the base type.
 */
using System;
using LuaInterface;

public class MicPhoneMgrWrap
{
	static Type classType = typeof(MicPhoneMgr);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Start", Start),
			new LuaMethod("End", End),
			new LuaMethod("Update", Update),
			new LuaMethod("New", _CreateMicPhoneMgr),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field passes null as the setter, so Lua can read Inst and Volume but cannot assign
		// them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Inst", get_Inst, null),
			new LuaField("Volume", get_Volume, null),
		};

		LuaScriptMgr.RegisterLib(L, "MicPhoneMgr", typeof(MicPhoneMgr), regs, fields, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateMicPhoneMgr(System.IntPtr L)
	{
		// lua_gettop gives the number of arguments. Only a call with none builds an instance, and
		// any argument at all falls through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			MicPhoneMgr obj = new MicPhoneMgr();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: MicPhoneMgr.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Inst(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, MicPhoneMgr.Inst);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Volume(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MicPhoneMgr obj = (MicPhoneMgr)o;

		// A null obj gets a Lua error that tells a table apart from nil, so scripts can see
		// which mistake they made.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				// luaL_error does not return, so the dereference below is only reached with a
				// non-null obj.
				LuaDLL.luaL_error(L, "unknown member name Volume");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Volume on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Volume);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Start(System.IntPtr L)
	{
		// Exactly one stack value is expected, and that value is the instance itself.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MicPhoneMgr obj = (MicPhoneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "MicPhoneMgr");
		obj.Start();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int End(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MicPhoneMgr obj = (MicPhoneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "MicPhoneMgr");
		obj.End();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Update(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MicPhoneMgr obj = (MicPhoneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "MicPhoneMgr");
		// The int cast truncates toward zero, so 2.9 arrives as 2, while the float keeps its
		// fraction.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			obj.Update(arg0, arg1);
			return 0;
	}
}
