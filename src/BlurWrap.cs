/*
 * Exposes the Blur component to Lua: Register builds a method table and a field-accessor table and
 * hands both to LuaScriptMgr.RegisterLib under the name "Blur". After that, each Lua read or write
 * of a listed field is routed to the matching get_ or set_ callback. Every accessor first resolves
 * the receiver from stack slot 1 and raises a Lua error if it is missing. Getters then push one
 * value and return 1; setters read the new value from slot 3 and return 0. Lua scripts cannot
 * construct Blur, and __eq compares two wrapped values as Unity objects.
 */
using LuaInterface;

public class BlurWrap
{
	public BlurWrap() {}
	/// <summary>
	/// Cached Type object that GetClassType hands back to Lua on every call.
	/// </summary>
	private static System.Type classType = typeof(Blur);
	public static void Register(System.IntPtr L)
	{
		// These names become keys on the Lua Blur table; __eq is a metamethod, so Lua invokes it
		// when two wrapped values are compared with == rather than by name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateBlur),
			new LuaMethod("GetClassType", GetClassType),
 			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a field name with its getter and setter; a null setter makes a field
		// read-only, as CameraMgrWrap does for Inst.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("downsample", get_downsample, set_downsample),
			new LuaField("blurSize", get_blurSize, set_blurSize),
			new LuaField("blurIterations", get_blurIterations, set_blurIterations),
			new LuaField("blurType", get_blurType, set_blurType),
			new LuaField("blurShader", get_blurShader, set_blurShader),
		};

		// The final argument links this registration to PostEffectsBase as its base type.
		LuaScriptMgr.RegisterLib(L, "Blur", typeof(Blur), regs, fields, typeof(PostEffectsBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateBlur(System.IntPtr L)
	{
		// Every call of Blur.New ends in this Lua error, so scripts can only work with Blur
		// instances handed to them from elsewhere.
		LuaDLL.luaL_error(L, "Blur class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_downsample(System.IntPtr L)
	{
		// Slot 1 holds the value Lua indexed; GetLuaObject maps it back to its C# object, and the
		// cast requires that object to be a Blur.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Blur obj = (Blur)o;

		// A null receiver takes the error path: a Lua table in slot 1 is reported as an unknown
		// member name, and any other type is reported as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name downsample");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index downsample on a nil value");
			}
		}
		// Pushes the int and returns 1, the number of results Lua receives.
		LuaScriptMgr.Push(L, obj.downsample);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_blurSize(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Blur obj = (Blur)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name blurSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index blurSize on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.blurSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_blurIterations(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Blur obj = (Blur)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name blurIterations");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index blurIterations on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.blurIterations);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_blurType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Blur obj = (Blur)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name blurType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index blurType on a nil value");
			}
		}
		// The enum value is pushed as a .NET value, matching what set_blurType reads back through
		// GetNetObject.
		LuaScriptMgr.Push(L, obj.blurType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_blurShader(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Blur obj = (Blur)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name blurShader");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index blurShader on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.blurShader);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_downsample(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Blur obj = (Blur)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name downsample");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index downsample on a nil value");
			}
		}
		// For an assignment Lua passes receiver, key and value, so the new value sits in slot 3.
		// The cast to int truncates toward zero: 2.9 becomes 2, and -1.5 becomes -1.
		obj.downsample = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_blurSize(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Blur obj = (Blur)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name blurSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index blurSize on a nil value");
			}
		}
		// The Lua number is narrowed to float, so a value such as 0.1 is stored as the nearest
		// float.
		obj.blurSize = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_blurIterations(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Blur obj = (Blur)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name blurIterations");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index blurIterations on a nil value");
			}
		}
		// Truncated the same way as downsample, so 3.5 is stored as 3.
		obj.blurIterations = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_blurType(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Blur obj = (Blur)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name blurType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index blurType on a nil value");
			}
		}
		// GetNetObject fetches slot 3 as a Blur.BlurType, and the cast unboxes it into the enum
		// field.
		obj.blurType = (Blur.BlurType)LuaScriptMgr.GetNetObject(L, 3, typeof(Blur.BlurType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_blurShader(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Blur obj = (Blur)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name blurShader");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index blurShader on a nil value");
			}
		}
		// GetUnityObject reads slot 3 against the Shader type before it is cast and stored.
		obj.blurShader = (UnityEngine.Shader)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Shader));
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(System.IntPtr L)
    {
        // Exactly two operands are required; CheckArgsCount rejects any other count.
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as casts turn anything that is not a UnityEngine.Object into null before the
        // comparison.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // Unity's overloaded == compares identity and also treats a destroyed object as equal to
        // null.
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }    
}
