/*
 * Exposes the CameraFollowTaget component to Lua under the library name "CameraFollowTaget", with
 * three fields (target, offset and followtarget), each read and written through a getter and
 * setter pair. Every accessor resolves the component from stack slot 1 and raises a Lua error
 * naming the field if it cannot. Setters take the new value from slot 3. New always raises an
 * error, so scripts only handle instances obtained from elsewhere, and __eq compares two instances
 * as Unity objects.
 */
using LuaInterface;

public class CameraFollowTagetWrap
{
	public CameraFollowTagetWrap() {}
	private static System.Type classType = typeof(CameraFollowTaget);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCameraFollowTaget),
			new LuaMethod("GetClassType", GetClassType),
 			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("target", get_target, set_target),
			new LuaField("offset", get_offset, set_offset),
			new LuaField("followtarget", get_followtarget, set_followtarget),
		};

		// MonoBehaviour is given as the base type of this registration.
		LuaScriptMgr.RegisterLib(L, "CameraFollowTaget", typeof(CameraFollowTaget), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCameraFollowTaget(System.IntPtr L)
	{
		LuaDLL.luaL_error(L, "CameraFollowTaget class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_target(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The cast throws a .NET exception rather than a Lua error if slot 1 maps to an object of
		// another type.
		CameraFollowTaget obj = (CameraFollowTaget)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name target");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index target on a nil value");
			}
		}
		// Pushes the Transform reference as the single result.
		LuaScriptMgr.Push(L, obj.target);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_offset(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CameraFollowTaget obj = (CameraFollowTaget)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name offset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index offset on a nil value");
			}
		}
		// Vector3 is a struct, so the field's current value is what gets pushed; changes must come
		// back through set_offset to reach the component.
		LuaScriptMgr.Push(L, obj.offset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_followtarget(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CameraFollowTaget obj = (CameraFollowTaget)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name followtarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index followtarget on a nil value");
			}
		}
		// Pushes the bool flag as the single result.
		LuaScriptMgr.Push(L, obj.followtarget);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_target(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CameraFollowTaget obj = (CameraFollowTaget)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name target");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index target on a nil value");
			}
		}
		// Slot 3 holds the assigned value, as in the Lua statement obj.target = t, read as a
		// Transform.
		obj.target = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_offset(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CameraFollowTaget obj = (CameraFollowTaget)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name offset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index offset on a nil value");
			}
		}
		// GetVector3 reads slot 3, and the whole struct replaces offset, because this wrapper
		// gives no way to write its components one at a time.
		obj.offset = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_followtarget(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CameraFollowTaget obj = (CameraFollowTaget)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name followtarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index followtarget on a nil value");
			}
		}
		// GetBoolean reads slot 3 as the new followtarget flag.
		obj.followtarget = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(System.IntPtr L)
    {
        // Same steps as BlurWrap's Lua_Eq: two arguments are narrowed to UnityEngine.Object,
        // compared with Unity's ==, and the bool is pushed as the single result.
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }    
}
