/*
 * Exposes the GuiTextDebug component to Lua. Besides GetClassType and __eq, it offers the static
 * RecordLog and three read-write fields, debugIsOn, font and isInit, each backed by a get_ and a
 * set_ callback. Field callbacks resolve the object in stack slot 1 and raise a Lua error when
 * none is found. New always fails because the type is registered as a MonoBehaviour.
 */
using LuaInterface;

public class GuiTextDebugWrap
{
	private static System.Type classType = typeof(GuiTextDebug);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
                   new LuaMethod("RecordLog", RecordLog),
			new LuaMethod("New", _CreateGuiTextDebug),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("debugIsOn", get_debugIsOn, set_debugIsOn),
			new LuaField("font", get_font, set_font),
			new LuaField("isInit", get_isInit, set_isInit),
		};
		LuaScriptMgr.RegisterLib(L, "GuiTextDebug", typeof(GuiTextDebug), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGuiTextDebug(System.IntPtr L)
	{
		LuaDLL.luaL_error(L, "GuiTextDebug class does not have a constructor function");
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_debugIsOn(System.IntPtr L)
	{
		// Slot 1 holds the value being indexed; a null result means Lua passed something that maps
		// to no object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuiTextDebug obj = (GuiTextDebug)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			// A Lua table here means the member was looked up on a table, so the error names an
			// unknown member. Any other value, such as nil, gets the nil-index message.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name debugIsOn");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index debugIsOn on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.debugIsOn);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_font(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuiTextDebug obj = (GuiTextDebug)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name font");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index font on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.font);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isInit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuiTextDebug obj = (GuiTextDebug)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isInit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isInit on a nil value");
			}
		}
		// isInit is read the same way as debugIsOn, as a bool pushed back to Lua.
		LuaScriptMgr.Push(L, obj.isInit);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_debugIsOn(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuiTextDebug obj = (GuiTextDebug)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name debugIsOn");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index debugIsOn on a nil value");
			}
		}
		// Setters take the new value from slot 3, with the object in slot 1; here it is read as a
		// bool.
		obj.debugIsOn = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_font(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuiTextDebug obj = (GuiTextDebug)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name font");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index font on a nil value");
			}
		}
		// The value in slot 3 is fetched as a Unity object of type Font.
		obj.font = (UnityEngine.Font)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Font));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isInit(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GuiTextDebug obj = (GuiTextDebug)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isInit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isInit on a nil value");
			}
		}
		obj.isInit = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RecordLog(System.IntPtr L)
	{
		// RecordLog is static, so the count holds only the message. Call
		// GuiTextDebug.RecordLog(text) with a dot; the colon form would add a second slot and fail
		// the check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		GuiTextDebug.RecordLog(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, so a destroyed component compares equal to
		// nil. Values that are not Unity objects become null after the as cast.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
