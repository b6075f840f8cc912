/*
 * Exposes iTween.NamedValueColor to Lua in the same way. Register installs the enums table under
 * "iTween.NamedValueColor" through LuaScriptMgr.RegisterLib, each getter pushes one member and
 * reports one result, and IntToEnum turns a Lua number into the enum.
 */
using System;
using LuaInterface;

public class iTween_NamedValueColorWrap
{
	public iTween_NamedValueColorWrap()
	{
	}

	/// <summary>
	/// Each LuaMethod pairs the name Lua scripts use with the callback that yields the value; the
	/// names match the enum member names.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("_Color", Get_Color),
		new LuaMethod("_SpecColor", Get_SpecColor),
		new LuaMethod("_Emission", Get_Emission),
		new LuaMethod("_ReflectColor", Get_ReflectColor),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "iTween.NamedValueColor", typeof(iTween.NamedValueColor), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get_Color(IntPtr L)
	{
		LuaScriptMgr.Push(L, iTween.NamedValueColor._Color);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get_SpecColor(IntPtr L)
	{
		LuaScriptMgr.Push(L, iTween.NamedValueColor._SpecColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get_Emission(IntPtr L)
	{
		LuaScriptMgr.Push(L, iTween.NamedValueColor._Emission);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get_ReflectColor(IntPtr L)
	{
		LuaScriptMgr.Push(L, iTween.NamedValueColor._ReflectColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The int cast drops any fraction, and the enum cast that follows does no range check, so
		// any int yields a NamedValueColor.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		iTween.NamedValueColor o = (iTween.NamedValueColor)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
