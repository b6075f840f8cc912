/*
 * Exposes the ColliderCheck class to Lua scripts. Register builds a table of method callbacks and
 * a table of field accessors, then hands both to LuaScriptMgr.RegisterLib under the global name
 * "ColliderCheck". Each instance callback treats Lua stack slot 1 as the ColliderCheck (self) and
 * reads further arguments from the following slots. It converts them to .NET types, calls the
 * ColliderCheck method of the same name, pushes any result and returns how many values it pushed.
 * Insert and InsertStatic hand back CldCheckNode objects, which is the node type that UpdateLeaf,
 * RemoveLeaf, CollectCld, Remove and Update take as their node argument.
 */
using LuaInterface;

public class ColliderCheckWrap
{
	public ColliderCheckWrap() {
	}
	/// <summary>
	/// Cached Type object that GetClassType pushes, so Lua can get the .NET type without reflection
	/// on each call.
	/// </summary>
	static System.Type classType = typeof(ColliderCheck);

	public static void Register(System.IntPtr L) {
		// Each entry pairs the name Lua uses with its callback; "New" maps to
		// _CreateColliderCheck, so scripts construct instances with ColliderCheck.New(...).
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Insert", Insert),
			new LuaMethod("InsertStatic", InsertStatic),
			new LuaMethod("UpdateLeaf", UpdateLeaf),
			new LuaMethod("GetCldList", GetCldList),
			new LuaMethod("RemoveLeaf", RemoveLeaf),
			new LuaMethod("CollectCld", CollectCld),
			new LuaMethod("Remove", Remove),
			new LuaMethod("Update", Update),
			new LuaMethod("UpdateAll", UpdateAll),
			new LuaMethod("debugCldTree", debugCldTree),
			new LuaMethod("New", _CreateColliderCheck),
			new LuaMethod("GetClassType", GetClassType),
		};
		// Only one field, name, is exposed, with both a getter and a setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("name", get_name, set_name),
		};

		// The last argument registers object as the base type of the Lua library.
		LuaScriptMgr.RegisterLib(L, "ColliderCheck", typeof(ColliderCheck), regs, fields, typeof(object));
	}

	/// <summary>
	/// Marks the static method as a native-callable Lua C function, which AOT platforms need for
	/// callbacks from native code.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateColliderCheck(System.IntPtr L) {
		// Only a call with exactly one argument is accepted: ColliderCheck.New("x") gives a count
		// of 1 and builds an instance, while ColliderCheck.New() or a colon call such as
		// ColliderCheck:New("x") gives 0 or 2 and raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			ColliderCheck obj = new ColliderCheck(arg0);
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one value, the new object, was pushed.
			return 1;
		}
		else  {
			LuaDLL.luaL_error(L, "invalid arguments to method: ColliderCheck.New");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_name(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ColliderCheck obj = (ColliderCheck)o;

		// A null self is reported in two ways: a Lua table in slot 1 means the member was not
		// found, and anything else is treated as indexing nil.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_name(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ColliderCheck obj = (ColliderCheck)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else 
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		// The new value is read from slot 3 because an assignment passes object, key and value in
		// that order.
		obj.name = LuaScriptMgr.GetString(L, 3);
		// Returning 0 means nothing is pushed back to Lua.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Insert(System.IntPtr L) {
		// Exactly three stack values are required: self, a key of any Lua type and a CldBox.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ColliderCheck obj = (ColliderCheck)LuaScriptMgr.GetNetObjectSelf(L, 1, "ColliderCheck");
		// GetVarObject accepts any Lua value, so the first argument of Insert is passed as a plain
		// object.
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		CldBox arg1 = (CldBox)LuaScriptMgr.GetNetObject(L, 3, typeof(CldBox));
		CldCheckNode o = obj.Insert(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InsertStatic(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		ColliderCheck obj = (ColliderCheck)LuaScriptMgr.GetNetObjectSelf(L, 1, "ColliderCheck");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		CldBox arg1 = (CldBox)LuaScriptMgr.GetNetObject(L, 3, typeof(CldBox));
		// Same argument layout as Insert; only the ColliderCheck method called differs.
		CldCheckNode o = obj.InsertStatic(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UpdateLeaf(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		ColliderCheck obj = (ColliderCheck)LuaScriptMgr.GetNetObjectSelf(L, 1, "ColliderCheck");
		CldCheckNode arg0 = (CldCheckNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CldCheckNode));
		CldBox arg1 = (CldBox)LuaScriptMgr.GetNetObject(L, 3, typeof(CldBox));
		obj.UpdateLeaf(arg0,arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCldList(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		ColliderCheck obj = (ColliderCheck)LuaScriptMgr.GetNetObjectSelf(L, 1, "ColliderCheck");
		CldBox arg0 = (CldBox)LuaScriptMgr.GetNetObject(L, 2, typeof(CldBox));
		// The third argument is read as a Vector3, and the CldCheckNode array that comes back is
		// pushed as a single Lua value.
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		CldCheckNode[] o = obj.GetCldList(arg0,arg1);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveLeaf(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		ColliderCheck obj = (ColliderCheck)LuaScriptMgr.GetNetObjectSelf(L, 1, "ColliderCheck");
		CldCheckNode arg0 = (CldCheckNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CldCheckNode));
		// RemoveLeaf returns a CldCheckNode, which is pushed back to the caller.
		CldCheckNode o = obj.RemoveLeaf(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CollectCld(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 5);
		ColliderCheck obj = (ColliderCheck)LuaScriptMgr.GetNetObjectSelf(L, 1, "ColliderCheck");
		CldCheckNode arg0 = (CldCheckNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CldCheckNode));
		CldBox arg1 = (CldBox)LuaScriptMgr.GetNetObject(L, 3, typeof(CldBox));
		UnityEngine.Vector3 arg2 = LuaScriptMgr.GetVector3(L, 4);
		// Lua must pass an existing .NET List<CldCheckNode> object here; this callback pushes
		// nothing, so Lua sees the effects of CollectCld only through that same list object.
		System.Collections.Generic.List<CldCheckNode> arg3 = (System.Collections.Generic.List<CldCheckNode>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Collections.Generic.List<CldCheckNode>));
		obj.CollectCld(arg0,arg1,arg2,arg3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Remove(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		ColliderCheck obj = (ColliderCheck)LuaScriptMgr.GetNetObjectSelf(L, 1, "ColliderCheck");
		CldCheckNode arg0 = (CldCheckNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CldCheckNode));
		obj.Remove(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Update(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		ColliderCheck obj = (ColliderCheck)LuaScriptMgr.GetNetObjectSelf(L, 1, "ColliderCheck");
		CldCheckNode arg0 = (CldCheckNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CldCheckNode));
		obj.Update(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UpdateAll(System.IntPtr L) {
		// UpdateAll takes no arguments besides self.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ColliderCheck obj = (ColliderCheck)LuaScriptMgr.GetNetObjectSelf(L, 1, "ColliderCheck");
		obj.UpdateAll();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int debugCldTree(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		ColliderCheck obj = (ColliderCheck)LuaScriptMgr.GetNetObjectSelf(L, 1, "ColliderCheck");
		// The string built by debugCldTree is pushed as a Lua string.
		System.String o = obj.debugCldTree();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
