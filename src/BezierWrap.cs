/*
 * Exposes the Bezier class to Lua, with a working constructor, field access to p0 through p3 and
 * ti, and GetPointAtTime. Unlike the component wrappers, it registers with object as the base
 * type, and New builds an instance from four Vector3 arguments and pushes it with PushObject. All
 * field getters and setters share one pattern: resolve slot 1 to a Bezier, raise a Lua error if
 * that is null, then either push the field or assign the value found in slot 3. GetPointAtTime
 * forwards a single number to the instance and pushes the returned Vector3.
 */
using System;
using LuaInterface;
using UnityEngine;

public class BezierWrap
{
	public BezierWrap()
	{
	}

	/// <summary>
	/// Cached Type that GetClassType returns to Lua.
	/// </summary>
	static Type classType = typeof(Bezier);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetPointAtTime", GetPointAtTime),
			new LuaMethod("New", _CreateBezier),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry maps a Lua key to a getter and setter pair. The four p fields are read and
		// written as Vector3, and ti is read and written as a number.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("p0", get_p0, set_p0),
			new LuaField("p1", get_p1, set_p1),
			new LuaField("p2", get_p2, set_p2),
			new LuaField("p3", get_p3, set_p3),
			new LuaField("ti", get_ti, set_ti),
        };

		LuaScriptMgr.RegisterLib(L, "Bezier", typeof(Bezier), regs, fields, typeof(object));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBezier(IntPtr L)
	{
		// lua_gettop gives the number of arguments, and only exactly four is accepted. For
		// example, Bezier.New(a, b, c, d) with four vectors builds an instance, while a call with
		// three or five arguments falls through to the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			Vector3 arg0 = LuaScriptMgr.GetVector3(L, 1);
			Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			Vector3 arg2 = LuaScriptMgr.GetVector3(L, 3);
			Vector3 arg3 = LuaScriptMgr.GetVector3(L, 4);
			Bezier obj = new Bezier(arg0,arg1,arg2,arg3);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Bezier.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_p0(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The cast runs before the null check, so a non-Bezier object in slot 1 throws
		// InvalidCastException instead of reaching the Lua error messages.
		Bezier obj = (Bezier)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 yields "unknown member name", and any other type, including nil,
			// yields the nil-index message. The other getters and setters repeat this check with
			// their own field name.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name p0");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index p0 on a nil value");
			}
		}

		// This line runs only when obj is non-null, because luaL_error raises a Lua error and does
		// not return.
		LuaScriptMgr.Push(L, obj.p0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_p1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Bezier obj = (Bezier)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name p1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index p1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.p1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_p2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Bezier obj = (Bezier)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name p2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index p2 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.p2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_p3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Bezier obj = (Bezier)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name p3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index p3 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.p3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ti(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Bezier obj = (Bezier)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ti");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ti on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ti);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_p0(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Bezier obj = (Bezier)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name p0");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index p0 on a nil value");
			}
		}

		// The assigned value is taken from slot 3 as a Vector3, and slot 2 is not read. The p1, p2
		// and p3 setters do the same.
		obj.p0 = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_p1(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Bezier obj = (Bezier)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name p1");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index p1 on a nil value");
			}
		}

		obj.p1 = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_p2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Bezier obj = (Bezier)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name p2");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index p2 on a nil value");
			}
		}

		obj.p2 = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_p3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Bezier obj = (Bezier)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name p3");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index p3 on a nil value");
			}
		}

		obj.p3 = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ti(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Bezier obj = (Bezier)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ti");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ti on a nil value");
			}
		}

		// The number in slot 3 is converted to float by the explicit cast before it is assigned.
		obj.ti = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPointAtTime(IntPtr L)
	{
		// Exactly two slots are required. Slot 1 is the Bezier receiver, checked by
		// GetNetObjectSelf under the name "Bezier", and slot 2 is the time value, so
		// obj:GetPointAtTime(t) supplies exactly these two.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Bezier obj = (Bezier)LuaScriptMgr.GetNetObjectSelf(L, 1, "Bezier");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		// The float time is passed straight through, with no clamping or range check applied here.
		Vector3 o = obj.GetPointAtTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
