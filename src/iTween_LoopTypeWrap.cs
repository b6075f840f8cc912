/*
 * Exposes the iTween.LoopType enum to Lua. Register hands the enums table to
 * LuaScriptMgr.RegisterLib under "iTween.LoopType", and each getter pushes one enum value onto the
 * Lua stack. IntToEnum turns a Lua number into that enum.
 */
using System;
using LuaInterface;

public class iTween_LoopTypeWrap
{
	public iTween_LoopTypeWrap()
	{
	}

	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("none", Getnone),
		new LuaMethod("loop", Getloop),
		new LuaMethod("pingPong", GetpingPong),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "iTween.LoopType", typeof(iTween.LoopType), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Getnone(IntPtr L)
	{
		LuaScriptMgr.Push(L, iTween.LoopType.none);
		// Returning 1 tells Lua that one value, the enum just pushed, is the call's result.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Getloop(IntPtr L)
	{
		LuaScriptMgr.Push(L, iTween.LoopType.loop);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetpingPong(IntPtr L)
	{
		LuaScriptMgr.Push(L, iTween.LoopType.pingPong);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Reads stack slot 1; the int cast drops any fraction, so 2.9 becomes 2.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		iTween.LoopType o = (iTween.LoopType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
