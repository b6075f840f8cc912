/*
 * Exposes AudioSourceEvent components to Lua. Register builds a table of callbacks and passes it
 * to LuaScriptMgr.RegisterLib, together with the Lua name, the type and MonoBehaviour as the base
 * type. Each callback reads its arguments from the Lua stack, calls the matching instance method
 * and returns how many values it pushed back. Lua scripts cannot create instances, because New
 * always raises an error.
 */
using UnityEngine;
using System;
using LuaInterface;

public class AudioSourceEventWrap
{
	public AudioSourceEventWrap()
	{
	}

	/// <summary>
	/// Cached Type that GetClassType hands back to Lua.
	/// </summary>
	static Type classType = typeof(AudioSourceEvent);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddStartEvent", AddStartEvent),
			new LuaMethod("SetStartEvent", SetStartEvent),
			new LuaMethod("AddEndEvent", AddEndEvent),
			new LuaMethod("SetEndEvent", SetEndEvent),
			new LuaMethod("New", _CreateAudioSourceEvent),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// No fields are exposed, so this table stays empty and the four event setters are
		// reachable only as methods.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "AudioSourceEvent", typeof(AudioSourceEvent), regs, fields, typeof(MonoBehaviour));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAudioSourceEvent(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so the return below is not
		// reached.
		LuaDLL.luaL_error(L, "AudioSourceEvent class does not have a constructor function");
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddStartEvent(IntPtr L)
	{
		// Exactly two stack slots are expected: slot 1 is the component receiving the call and
		// slot 2 is the Action<UnityEngine.Object> delegate. SetStartEvent, AddEndEvent and
		// SetEndEvent use the same layout and differ only in the instance method they call.
		LuaScriptMgr.CheckArgsCount(L, 2);
		AudioSourceEvent obj = (AudioSourceEvent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AudioSourceEvent");
		Action<UnityEngine.Object> arg0 = (Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<UnityEngine.Object>));
		obj.AddStartEvent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetStartEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		AudioSourceEvent obj = (AudioSourceEvent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AudioSourceEvent");
		Action<UnityEngine.Object> arg0 = (Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<UnityEngine.Object>));
		obj.SetStartEvent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddEndEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		AudioSourceEvent obj = (AudioSourceEvent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AudioSourceEvent");
		Action<UnityEngine.Object> arg0 = (Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<UnityEngine.Object>));
		obj.AddEndEvent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEndEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		AudioSourceEvent obj = (AudioSourceEvent)LuaScriptMgr.GetUnityObjectSelf(L, 1, "AudioSourceEvent");
		Action<UnityEngine.Object> arg0 = (Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<UnityEngine.Object>));
		obj.SetEndEvent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// The comparison uses Unity's overloaded == after the "as" casts, which turn any value
		// that is not a UnityEngine.Object into null. So two plain Lua values, such as two
		// numbers, compare as equal because both sides become null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
