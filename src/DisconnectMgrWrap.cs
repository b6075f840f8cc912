/*
 * Exposes DisconnectMgr to Lua as an Init method, a getter-only Inst field and a read-write
 * DisconnectFlag field. New always raises a Lua error, so Lua code gets the instance through
 * DisconnectMgr.Inst and then calls Init on it or reads and writes the flag.
 */
using LuaInterface;

public class DisconnectMgrWrap
{
	public DisconnectMgrWrap() {
	}
	static System.Type classType = typeof(DisconnectMgr);

	public static void Register(System.IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("New", _CreateDisconnectMgr),
			new LuaMethod("GetClassType", GetClassType),
		};
		// Inst is registered with a getter and no setter; DisconnectFlag has both.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Inst", get_Inst, null),
			new LuaField("DisconnectFlag", get_DisconnectFlag, set_DisconnectFlag),
		};

		LuaScriptMgr.RegisterLib(L, "DisconnectMgr", typeof(DisconnectMgr), regs, fields, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateDisconnectMgr(System.IntPtr L) {
		// DisconnectMgr cannot be created from Lua; any call to DisconnectMgr.New raises this
		// error.
		LuaDLL.luaL_error(L, "DisconnectMgr class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Inst(System.IntPtr L) {
		// Inst is static, so no self is read from the stack; the current DisconnectMgr.Inst is
		// pushed as-is.
		LuaScriptMgr.PushObject(L, DisconnectMgr.Inst);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DisconnectFlag(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DisconnectMgr obj = (DisconnectMgr)o;

		// A missing self raises "unknown member" for a Lua table and an index-on-nil error for any
		// other value.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DisconnectFlag");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index DisconnectFlag on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DisconnectFlag);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_DisconnectFlag(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DisconnectMgr obj = (DisconnectMgr)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DisconnectFlag");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index DisconnectFlag on a nil value");
			}
		}

		// The assigned value sits in slot 3 after object and key, and it is read as a Lua boolean.
		obj.DisconnectFlag = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L) {
		// Init takes only self, so it is called as DisconnectMgr.Inst:Init(), which places the
		// instance in slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		DisconnectMgr obj = (DisconnectMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DisconnectMgr");
		obj.Init();
		return 0;
	}
}
