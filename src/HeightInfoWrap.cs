/*
 * Exposes HeightInfo to Lua. New builds one from a byte array or from seven values, and the static
 * GetHeightInfo returns one for a string. GetHeight returns a float for two numbers, and Origin is
 * a read-only field. Numbers arrive from Lua as doubles and are narrowed to float before each
 * call.
 */
using LuaInterface;

public class HeightInfoWrap
{
	private static System.Type classType = typeof(HeightInfo);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetHeightInfo", GetHeightInfo),
			new LuaMethod("GetHeight", GetHeight),
			new LuaMethod("New", _CreateHeightInfo),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Origin", get_Origin, null),
		};
		LuaScriptMgr.RegisterLib(L, "HeightInfo", typeof(HeightInfo), regs, fields, typeof(object));
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHeightInfo(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Constructors are told apart only by count. One argument is read as a byte array; seven
		// are read as a string, two int lists, a float list, two floats and a Vector3. Any other
		// count raises an error.
		if (count == 1)
		{
			byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
			HeightInfo obj = new HeightInfo(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 7)
		{
			string arg0 = LuaScriptMgr.GetString(L, 1);
			// The three lists in slots 2 to 4 are fetched as .NET objects of the named List types.
			System.Collections.Generic.List<int> arg1 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<int>));
			System.Collections.Generic.List<int> arg2 = (System.Collections.Generic.List<int>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<int>));
			System.Collections.Generic.List<float> arg3 = (System.Collections.Generic.List<float>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Collections.Generic.List<float>));
			// Lua numbers are doubles, and the cast keeps the nearest float, so 0.1 becomes
			// 0.100000001490116.
			float arg4 = (float)LuaScriptMgr.GetNumber(L, 5);
			float arg5 = (float)LuaScriptMgr.GetNumber(L, 6);
			UnityEngine.Vector3 arg6 = LuaScriptMgr.GetVector3(L, 7);
			HeightInfo obj = new HeightInfo(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: HeightInfo.New");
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
	static int get_Origin(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeightInfo obj = (HeightInfo)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Origin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Origin on a nil value");
			}
		}
		// Origin has no setter registered, so this read path is its only access.
		LuaScriptMgr.Push(L, obj.Origin);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeightInfo(System.IntPtr L)
	{
		// The method is static, so the single slot is the string; call HeightInfo.GetHeightInfo(s)
		// with a dot.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		HeightInfo o = HeightInfo.GetHeightInfo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHeight(System.IntPtr L)
	{
		// Three slots are needed: the HeightInfo self and two numbers, each narrowed from double
		// to float.
		LuaScriptMgr.CheckArgsCount(L, 3);
		HeightInfo obj = (HeightInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeightInfo");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float o = obj.GetHeight(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
