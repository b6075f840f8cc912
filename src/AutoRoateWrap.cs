/*
 * Exposes the speedX, speedY and speedZ fields of AutoRoate components to Lua as readable and
 * writable properties. Apart from New, GetClassType and __eq, it exposes no methods. Register
 * pairs each field name with a getter and a setter, and RegisterLib attaches them to the
 * "AutoRoate" library with MonoBehaviour as the base type. Every accessor resolves slot 1 to the
 * component and raises a Lua error when that gives null.
 */
using UnityEngine;
using System;
using LuaInterface;

public class AutoRoateWrap
{
	public AutoRoateWrap()
	{
	}

	static Type classType = typeof(AutoRoate);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateAutoRoate),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("speedX", get_speedX, set_speedX),
			new LuaField("speedY", get_speedY, set_speedY),
			new LuaField("speedZ", get_speedZ, set_speedZ),
		};

		LuaScriptMgr.RegisterLib(L, "AutoRoate", typeof(AutoRoate), regs, fields, typeof(MonoBehaviour));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAutoRoate(IntPtr L)
	{
		// Construction from Lua is refused, and luaL_error raises a Lua error instead of
		// returning.
		LuaDLL.luaL_error(L, "AutoRoate class does not have a constructor function");
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_speedX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// This is a direct cast, so a non-null object of another type throws InvalidCastException
		// here, before the null check is reached.
		AutoRoate obj = (AutoRoate)o;
		if (obj == null)
		{
			// The error message depends on what slot 1 holds. A table that did not resolve to a
			// component gets "unknown member name", and anything else, such as nil, gets the
			// nil-index message.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name speedX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index speedX on a nil value");
			}
		}

		// This line runs only when obj is non-null, because luaL_error above does not return. The
		// speedY and speedZ getters repeat this pattern.
		LuaScriptMgr.Push(L, obj.speedX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_speedY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoRoate obj = (AutoRoate)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name speedY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index speedY on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.speedY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_speedZ(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoRoate obj = (AutoRoate)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name speedZ");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index speedZ on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.speedZ);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_speedX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoRoate obj = (AutoRoate)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name speedX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index speedX on a nil value");
			}
		}

		// The new value is read from slot 3, slot 2 is not read, and the value is converted to
		// float by the cast. The speedY and speedZ setters differ only in the field they write.
		obj.speedX = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_speedY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoRoate obj = (AutoRoate)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name speedY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index speedY on a nil value");
			}
		}

		obj.speedY = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_speedZ(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoRoate obj = (AutoRoate)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name speedZ");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index speedZ on a nil value");
			}
		}

		obj.speedZ = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// As in __eq elsewhere, the comparison goes through Unity's == after the "as" casts. Two
		// arguments that are not Unity objects both become null and therefore compare equal.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
