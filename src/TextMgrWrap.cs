/*
 * Exposes the TextMgr component to Lua with SetTarget and an __eq metamethod, registered under
 * MonoBehaviour. New raises an error because the component comes from Unity rather than from a
 * constructor. SetTarget forwards a GameObject, two Cameras and a Vector3, read from slots 2 to 5
 * after the instance in slot 1.
 */
using System;
using LuaInterface;

public class TextMgrWrap
{
	public TextMgrWrap()
	{
	}

	private static Type classType = typeof(TextMgr);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{

			new LuaMethod("SetTarget", SetTarget),	
            new LuaMethod("New", _CreateTextMgr),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		
		LuaField[] fields = new LuaField[]{
		};

		LuaScriptMgr.RegisterLib(L, "TextMgr", typeof(TextMgr), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTextMgr(IntPtr L)
	{
		LuaDLL.luaL_error(L, "TextMgr class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType (IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTarget(IntPtr L)
	{
		// Five slots in total: the instance, a GameObject, two Cameras and a Vector3.
		LuaScriptMgr.CheckArgsCount(L, 5);
		TextMgr obj = (TextMgr)LuaScriptMgr.GetUnityObjectSelf(L, 1, "TextMgr");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		UnityEngine.Camera arg1 = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Camera));
		// The two Camera arguments are passed in stack order, so swapping them in a Lua call swaps
		// them in SetTarget.
		UnityEngine.Camera arg2 = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Camera));
		UnityEngine.Vector3 arg3 = LuaScriptMgr.GetVector3(L, 5);
		obj.SetTarget(arg0,arg1,arg2,arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;

		// Unity's == on UnityEngine.Object treats a destroyed object as null. Values that are not
		// Unity objects are null after "as" and so equal each other.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
