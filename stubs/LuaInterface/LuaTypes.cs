// Stand-in for uLua's small LuaInterface types: LuaTypes, LuaCSFunction, LuaMethod, LuaField, MonoPInvokeCallbackAttribute, LuaStringBuffer, LuaScriptException.
using System;

namespace LuaInterface
{
	public enum LuaTypes
	{
		LUA_TNONE = -1,
		LUA_TNIL = 0,
		LUA_TBOOLEAN = 1,
		LUA_TLIGHTUSERDATA = 2,
		LUA_TNUMBER = 3,
		LUA_TSTRING = 4,
		LUA_TTABLE = 5,
		LUA_TFUNCTION = 6,
		LUA_TUSERDATA = 7,
		LUA_TTHREAD = 8,
	}

	public delegate int LuaCSFunction(IntPtr L);

	public class LuaMethod
	{
		public string name;
		public LuaCSFunction func;

		public LuaMethod(string name, LuaCSFunction func)
		{
			this.name = name;
			this.func = func;
		}
	}

	public class LuaField
	{
		public string name;
		public LuaCSFunction getter;
		public LuaCSFunction setter;

		public LuaField(string name, LuaCSFunction getter, LuaCSFunction setter)
		{
			this.name = name;
			this.getter = getter;
			this.setter = setter;
		}
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type) { }
	}

	// A Lua error seen from C#: raised by luaL_error inside a callback, or by a failed chunk or call.
	public class LuaScriptException : Exception
	{
		public LuaScriptException(string message) : base(message) { }
	}
}

// Raw bytes that go to Lua as a Lua string (network packets).
public class LuaStringBuffer
{
	public byte[] buffer;

	public LuaStringBuffer(byte[] buf)
	{
		buffer = buf;
	}
}
