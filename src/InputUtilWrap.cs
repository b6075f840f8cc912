/*
 * Exposes InputUtil to Lua. New makes an instance from no arguments, and two static calls,
 * GravityInduct and GetMousePos, each push one Vector3 result.
 */
using LuaInterface;

public class InputUtilWrap
{
	private static System.Type classType = typeof(InputUtil);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GravityInduct", GravityInduct),
			new LuaMethod("GetMousePos", GetMousePos),
			new LuaMethod("New", _CreateInputUtil),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
		};
		LuaScriptMgr.RegisterLib(L, "InputUtil", typeof(InputUtil), regs, fields, typeof(object));
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateInputUtil(System.IntPtr L)
	{
		// Any argument makes New raise an error instead of building an instance.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			InputUtil obj = new InputUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: InputUtil.New");
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GravityInduct(System.IntPtr L)
	{
		// The method is static and takes no arguments, so call InputUtil.GravityInduct() with a
		// dot; any argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.Vector3 o = InputUtil.GravityInduct();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMousePos(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The Vector3 is pushed as the single return value, and, like GravityInduct, the call
		// takes no arguments.
		UnityEngine.Vector3 o = InputUtil.GetMousePos();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
