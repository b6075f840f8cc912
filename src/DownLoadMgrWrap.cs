/*
 * Exposes the DownLoadMgr class to Lua scripts as a library named "DownLoadMgr". Register must run
 * against a Lua state before scripts can reach any of it, and it hands LuaScriptMgr one table of
 * method callbacks and one of getter/setter pairs. Each callback reads its arguments off the Lua
 * stack of L, with the target instance at slot 1, calls into DownLoadMgr, pushes any result and
 * returns how many values it pushed. The only state shared between callbacks is the cached
 * classType.
 */
using System;
using LuaInterface;

public class DownLoadMgrWrap
{
	/// <summary>
	/// Computed once so that GetClassType pushes the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(DownLoadMgr);

	/// <summary>
	/// Call this once per Lua state during binding setup. The strings in both tables are the exact
	/// keys Lua code uses, so renaming one here renames it for every script.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Callable members. "New" maps to the constructor wrapper rather than to a DownLoadMgr
		// method.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("DownLoadGame", DownLoadGame),
			new LuaMethod("CanPlayGame", CanPlayGame),
			new LuaMethod("CheckNetCondition", CheckNetCondition),
			new LuaMethod("GameSize", GameSize),
			new LuaMethod("New", _CreateDownLoadMgr),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter. Inst passes null as its setter, so Lua can read
		// the shared instance but has no setter to assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("gameID", get_gameID, set_gameID),
			new LuaField("updateInfo", get_updateInfo, set_updateInfo),
			new LuaField("needUpdateCount", get_needUpdateCount, set_needUpdateCount),
			new LuaField("updateCount", get_updateCount, set_updateCount),
			new LuaField("needSize", get_needSize, set_needSize),
			new LuaField("updateSize", get_updateSize, set_updateSize),
			new LuaField("isUpdate", get_isUpdate, set_isUpdate),
			new LuaField("isStop", get_isStop, set_isStop),
			new LuaField("Inst", get_Inst, null),
		};

		// Combines both tables with the DownLoadMgr type under the library name "DownLoadMgr",
		// with typeof(object) passed as the base type.
		LuaScriptMgr.RegisterLib(L, "DownLoadMgr", typeof(DownLoadMgr), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDownLoadMgr(IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack. New accepts only zero, so
		// DownLoadMgr.New() builds an instance and DownLoadMgr.New(x) raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			DownLoadMgr obj = new DownLoadMgr();
			LuaScriptMgr.PushObject(L, obj);
			// The return value tells Lua how many results were pushed: one, the new object.
			return 1;
		}
		else 
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: DownLoadMgr.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type cached in classType and reports one result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gameID(IntPtr L)
	{
		// On a field read, slot 1 holds the object being indexed, and the cast gives the
		// DownLoadMgr behind it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		// A null object means slot 1 held nothing usable. The type check picks the message: a
		// table is reported as lacking the member, and anything else as indexing nil.
		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gameID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gameID on a nil value");
			}
		}

		// Pushes the field's current value and reports one result. The other getters follow the
		// same steps and differ only in the field and its type.
		LuaScriptMgr.Push(L, obj.gameID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_updateInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name updateInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index updateInfo on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.updateInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_needUpdateCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name needUpdateCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index needUpdateCount on a nil value");
			}
		}

		// needUpdateCount is an int, so Lua sees a whole number here.
		LuaScriptMgr.Push(L, obj.needUpdateCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_updateCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name updateCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index updateCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.updateCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_needSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name needSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index needSize on a nil value");
			}
		}

		// needSize is a long, so byte counts larger than an int can hold still reach Lua.
		LuaScriptMgr.Push(L, obj.needSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_updateSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name updateSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index updateSize on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.updateSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isUpdate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isUpdate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isUpdate on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isUpdate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isStop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isStop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isStop on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isStop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Inst(IntPtr L)
	{
		// Reads the static DownLoadMgr.Inst and ignores slot 1, so the pushed value does not
		// depend on the object it was reached through.
		LuaScriptMgr.PushObject(L, DownLoadMgr.Inst);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gameID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gameID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gameID on a nil value");
			}
		}

		// In a field assignment, slot 2 holds the field name and slot 3 the new value, hence index
		// 3. The setter returns 0 because it pushes nothing.
		obj.gameID = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_updateInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name updateInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index updateInfo on a nil value");
			}
		}

		obj.updateInfo = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_needUpdateCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name needUpdateCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index needUpdateCount on a nil value");
			}
		}

		// GetNumber yields a double, and the int cast drops the fraction toward zero, so assigning
		// 3.9 stores 3 and -2.5 stores -2.
		obj.needUpdateCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_updateCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name updateCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index updateCount on a nil value");
			}
		}

		obj.updateCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_needSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name needSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index needSize on a nil value");
			}
		}

		// The cast to long drops fractions the same way: 1048576.0 stores 1048576, and 10.75
		// stores 10.
		obj.needSize = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_updateSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name updateSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index updateSize on a nil value");
			}
		}

		obj.updateSize = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isUpdate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isUpdate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isUpdate on a nil value");
			}
		}

		// Slot 3 is read as a Lua boolean and stored directly.
		obj.isUpdate = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isStop(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DownLoadMgr obj = (DownLoadMgr)o;

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isStop");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isStop on a nil value");
			}
		}

		obj.isStop = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// The count includes the instance itself, so Init expects self plus one MonoBehaviour, as
		// in mgr:Init(behaviour).
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 is the receiver of a colon call. The string passed alongside it names the type
		// expected there.
		DownLoadMgr obj = (DownLoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DownLoadMgr");
		// Slot 2 must be a Unity object; it is read as a MonoBehaviour and handed to Init.
		UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.MonoBehaviour));
		obj.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DownLoadGame(IntPtr L)
	{
		// Three slots are expected: self, a string at 2 and a callback at 3, as in
		// mgr:DownLoadGame(id, fn).
		LuaScriptMgr.CheckArgsCount(L, 3);
		DownLoadMgr obj = (DownLoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DownLoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The callback is a System.Action; GetNetObject turns a plain Lua function at index 3 into
		// one.
		System.Action arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
		// Nothing is pushed because DownLoadGame has no return value.
		obj.DownLoadGame(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanPlayGame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DownLoadMgr obj = (DownLoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DownLoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// CanPlayGame's bool result is pushed as a Lua boolean and is the single value returned.
		bool o = obj.CanPlayGame(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckNetCondition(IntPtr L)
	{
		// Only self is expected, so mgr:CheckNetCondition() with any extra argument fails the
		// count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		DownLoadMgr obj = (DownLoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DownLoadMgr");
		bool o = obj.CheckNetCondition();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GameSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DownLoadMgr obj = (DownLoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DownLoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// GameSize returns a long, which is pushed as the single Lua result, as in local n =
		// mgr:GameSize(id).
		long o = obj.GameSize(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
