/*
 * Exposes the ShowBox component to Lua with Show, Hide and an __eq metamethod, registered with
 * MonoBehaviour as its base type. Instances are read with the Unity-object accessor. New always
 * raises an error, so Lua scripts must use an existing ShowBox rather than construct one.
 */
using System;
using LuaInterface;

public class ShowBoxWrap
{
	public ShowBoxWrap()
	{
	}

	private static Type classType = typeof(ShowBox);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{

			new LuaMethod("Show", Show),	
			new LuaMethod("Hide", Hide),	
            new LuaMethod("New", _CreateShowBox),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		
		LuaField[] fields = new LuaField[]{
		};

		LuaScriptMgr.RegisterLib(L, "ShowBox", typeof(ShowBox), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateShowBox(IntPtr L)
	{
		// MonoBehaviour components are created by Unity through AddComponent, not with new, so the
		// New call from Lua is refused.
		LuaDLL.luaL_error(L, "ShowBox class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType (IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Show(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		ShowBox obj = (ShowBox)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ShowBox");
		// Both vectors are read from slots 2 and 3 and passed in that order.
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		obj.Show(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Hide(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ShowBox obj = (ShowBox)LuaScriptMgr.GetUnityObjectSelf(L, 1, "ShowBox");
		obj.Hide();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// A value that is not a Unity object becomes null through "as", so two such values compare
		// as equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;

		// UnityEngine.Object overloads ==, so a destroyed component compares equal to null here.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
