/*
 * Exposes FileMgr to Lua as a plain .NET class. New builds an instance from no arguments, and Inst
 * is a read-only field that pushes FileMgr.Inst. GetFileHash, SaveFile, ReadFile and CreateFile
 * pass their arguments to the matching instance method and push its result back. Each callback
 * returns the number of values it left on the Lua stack.
 */
using LuaInterface;

public class FileMgrWrap
{
	private static System.Type classType = typeof(FileMgr);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetFileHash", GetFileHash),
			new LuaMethod("SaveFile", SaveFile),
			new LuaMethod("ReadFile", ReadFile),
			new LuaMethod("CreateFile", CreateFile),
			new LuaMethod("New", _CreateFileMgr),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Inst", get_Inst, null),
		};
		LuaScriptMgr.RegisterLib(L, "FileMgr", typeof(FileMgr), regs, fields, typeof(object));
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFileMgr(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Only a call with no arguments builds an instance; FileMgr.New(1) raises an error
		// instead.
		if (count == 0)
		{
			FileMgr obj = new FileMgr();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FileMgr.New");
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
	static int get_Inst(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, FileMgr.Inst);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFileHash(System.IntPtr L)
	{
		// The count includes self, so mgr:GetFileHash(path) passes the two required slots.
		LuaScriptMgr.CheckArgsCount(L, 2);
		FileMgr obj = (FileMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "FileMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.GetFileHash(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveFile(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// SaveFile is overloaded, so the branch is chosen by argument count and slot types. A byte
		// array in slot 3 is tried before a string, and any other shape, such as two arguments,
		// ends in a Lua error.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(FileMgr), typeof(string), typeof(byte[])))
		{
			FileMgr obj = (FileMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "FileMgr");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			byte[] arg1 = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
			bool o = obj.SaveFile(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(FileMgr), typeof(string), typeof(string)))
		{
			FileMgr obj = (FileMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "FileMgr");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			bool o = obj.SaveFile(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FileMgr.SaveFile");
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadFile(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FileMgr obj = (FileMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "FileMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.ReadFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFile(System.IntPtr L)
	{
		// CreateFile takes the same self-plus-path shape as ReadFile and GetFileHash and also
		// returns a string.
		LuaScriptMgr.CheckArgsCount(L, 2);
		FileMgr obj = (FileMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "FileMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.CreateFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
