// Stand-in for uLua's LuaDLL, LuaFunction and LuaTable, on KeraLua's Lua 5.4.
using System;

namespace LuaInterface
{
	// The few raw calls the Wraps make on the stack of the running call.
	public static class LuaDLL
	{
		public static int lua_gettop(IntPtr L)
		{
			return LuaScriptMgr.State(L).GetTop();
		}

		public static LuaTypes lua_type(IntPtr L, int index)
		{
			return (LuaTypes)LuaScriptMgr.State(L).Type(index);
		}

		public static double lua_tonumber(IntPtr L, int index)
		{
			return LuaScriptMgr.State(L).ToNumber(index);
		}

		public static bool lua_toboolean(IntPtr L, int index)
		{
			return LuaScriptMgr.State(L).ToBoolean(index);
		}

		// Raises a Lua error. A longjmp through managed frames is not safe in .NET, so this throws; the
		// dispatcher that runs every C# function called from Lua turns the exception into a real Lua
		// error (error() in a Lua trampoline), which pcall catches.
		public static int luaL_error(IntPtr L, string message)
		{
			throw new LuaScriptException(message);
		}
	}

	// A Lua function held in the registry; calls go through pcall and a Lua error comes back as a LuaScriptException.
	public class LuaFunction
	{
		internal IntPtr L;
		internal int reference;
		internal int generation;

		public LuaFunction(int reference, IntPtr L)
		{
			this.reference = reference;
			this.L = L;
			generation = LuaScriptMgr.Generation;
		}

		public object[] Call(params object[] args)
		{
			if (generation != LuaScriptMgr.Generation) return null;
			int top = BeginPCall();
			if (args != null)
				foreach (object a in args) LuaScriptMgr.Push(L, a);
			PCall(top, args == null ? 0 : args.Length);
			object[] results = LuaScriptMgr.PopResults(L, top);
			EndPCall(top);
			return results;
		}

		// Pushes the error handler and the function; the caller pushes the arguments next.
		public int BeginPCall()
		{
			return LuaScriptMgr.BeginCall(L, reference);
		}

		public void PCall(int top, int args)
		{
			LuaScriptMgr.ProtectedCall(L, top, args);
		}

		public void EndPCall(int top)
		{
			if (generation == LuaScriptMgr.Generation) LuaScriptMgr.State(L).SetTop(top);
		}

		public void Dispose()
		{
			if (generation == LuaScriptMgr.Generation) LuaScriptMgr.State(L).Unref(KeraLua.LuaRegistry.Index, reference);
			generation = -1;
		}
	}

	// A Lua table handed to C# (CheckTypes names it for Vector-like table arguments).
	public class LuaTable
	{
		internal IntPtr L;
		internal int reference;

		public LuaTable(int reference, IntPtr L)
		{
			this.reference = reference;
			this.L = L;
		}
	}
}
