/*
 * Exposes LoadMgr to Lua scripts. Register pairs each Lua-visible name with a static callback,
 * pairs each field with getter and setter callbacks, and hands both sets to
 * LuaScriptMgr.RegisterLib under the name LoadMgr. Each callback reads its inputs from the Lua
 * stack by position, converts them to .NET types, forwards the call and returns how many values it
 * pushed. Instance callbacks expect the LoadMgr at index 1. The loader wrappers push nothing back
 * and pass the Lua-supplied callback delegate on to LoadMgr.
 */
using System;
using UnityEngine;
using LuaInterface;

public class LoadMgrWrap
{
	/// <summary>
	/// The Type is resolved once, when the class is initialised, and GetClassType pushes this same
	/// value on every call.
	/// </summary>
	private static Type classType = typeof(LoadMgr);

	public static void Register(IntPtr L)
	{
		// "New" maps to the constructor wrapper. Destroy is the one entry that forwards to a
		// static LoadMgr method. Every other entry except GetClassType needs a LoadMgr instance at
		// stack index 1.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("Clear", Clear),
			new LuaMethod("Init", Init),
			new LuaMethod("LoadDlg", LoadDlg),
			new LuaMethod("LoadModel", LoadModel),
			new LuaMethod("LoadTexture", LoadTexture),
			new LuaMethod("LoadMap", LoadMap),
			new LuaMethod("LoadItem", LoadItem),
			new LuaMethod("LoadEffect", LoadEffect),
			new LuaMethod("LoadAtlas", LoadAtlas),
			new LuaMethod("LoadSound", LoadSound),
			new LuaMethod("LoadFont", LoadFont),
			new LuaMethod("LoadLuaPack", LoadLuaPack),
			new LuaMethod("LoadPackShader", LoadPackShader),
			new LuaMethod("LoadPackItem", LoadPackItem),
			new LuaMethod("UnloadPack", UnloadPack),
			new LuaMethod("New", _CreateLoadMgr),
			new LuaMethod("GetClassType", GetClassType),
		};

		// fontArray and LuaBundle get both a getter and a setter. Inst is registered with a null
		// setter, so only reading it is wired to C#.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("fontArray", get_fontArray, set_fontArray),
			new LuaField("LuaBundle", get_LuaBundle, set_LuaBundle),
			new LuaField("Inst", get_Inst, null),
		};

		// Both arrays are registered together with the LoadMgr type, and object is named as the
		// base type.
		LuaScriptMgr.RegisterLib(L, "LoadMgr", typeof(LoadMgr), regs, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLoadMgr(IntPtr L)
	{
		// New accepts exactly zero arguments. LoadMgr.New() gives a count of 0 and pushes one new
		// instance, so the wrapper returns 1. LoadMgr.New(5) gives a count of 1 and goes to the
		// error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			LoadMgr obj = new LoadMgr();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: LoadMgr.New");
		}
	}

	/// <summary>
	/// Push the class type onto the stack
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_fontArray(IntPtr L)
	{
		// Index 1 holds the value being indexed. When no LoadMgr comes back, the Lua type of that
		// slot chooses which error message is raised.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LoadMgr obj = (LoadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table at index 1 is treated as a known object that lacks this member. Any other
			// type, such as nil, gets the "on a nil value" message.
			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name fontArray");
			else
				return LuaDLL.luaL_error(L, "attempt to index fontArray on a nil value");
		}

		// The array goes onto the stack as a single value, which is why the getter returns 1.
		LuaScriptMgr.PushArray(L, obj.fontArray);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LuaBundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LoadMgr obj = (LoadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name LuaBundle");
			else
				return LuaDLL.luaL_error(L, "attempt to index LuaBundle on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.LuaBundle);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Inst(IntPtr L)
	{
		// Inst is static, so the getter reads nothing from the stack before pushing the value.
		LuaScriptMgr.PushObject(L, LoadMgr.Inst);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_fontArray(IntPtr L)
	{
		// The setter locates the instance at index 1 the same way the getter does.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LoadMgr obj = (LoadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name fontArray");
			else
				return LuaDLL.luaL_error(L, "attempt to index fontArray on a nil value");
		}

		// The new value is read from index 3, after the object at index 1. It is converted to a
		// WWW array, and the setter returns 0 because it pushes nothing.
		obj.fontArray = LuaScriptMgr.GetArrayObject<WWW>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LuaBundle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LoadMgr obj = (LoadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name LuaBundle");
			else
				return LuaDLL.luaL_error(L, "attempt to index LuaBundle on a nil value");
		}

		// The value at index 3 is converted with a WWW type check before it is assigned.
		obj.LuaBundle = (WWW)LuaScriptMgr.GetNetObject(L, 3, typeof(WWW));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		// LoadMgr.Destroy() must be called with dot syntax. A colon call passes the instance,
		// which makes the count 1 instead of 0.
		LuaScriptMgr.CheckArgsCount(L, 0);
		LoadMgr.Destroy();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// The count includes the instance, so obj:Clear() gives exactly 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		// The single real argument at index 2 is fetched as a Unity object of type MonoBehaviour.
		MonoBehaviour arg0 = (MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(MonoBehaviour));
		obj.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadDlg(IntPtr L)
	{
		// Three slots are expected: the instance, the asset name and the callback. For example,
		// mgr:LoadDlg("name", fn) has a count of 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The callback is an Action<UnityEngine.Object>; GetNetObject turns a bare Lua function into
		// one, and other values fail the type check.
		Action<UnityEngine.Object> arg1 = (Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<UnityEngine.Object>));
		obj.LoadDlg(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadModel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// LoadModel, LoadTexture, LoadItem, LoadEffect, LoadAtlas and LoadSound follow the same
		// three-slot pattern as LoadDlg, with a callback that takes a UnityEngine.Object.
		Action<UnityEngine.Object> arg1 = (Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<UnityEngine.Object>));
		obj.LoadModel(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		Action<UnityEngine.Object> arg1 = (Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<UnityEngine.Object>));
		obj.LoadTexture(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadMap(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Unlike most loaders, LoadMap takes a plain Action, so the callback receives no argument.
		Action arg1 = (Action)LuaScriptMgr.GetNetObject(L, 3, typeof(Action));
		obj.LoadMap(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		Action<UnityEngine.Object> arg1 = (Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<UnityEngine.Object>));
		obj.LoadItem(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		Action<UnityEngine.Object> arg1 = (Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<UnityEngine.Object>));
		obj.LoadEffect(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadAtlas(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		Action<UnityEngine.Object> arg1 = (Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<UnityEngine.Object>));
		obj.LoadAtlas(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadSound(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		Action<UnityEngine.Object> arg1 = (Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<UnityEngine.Object>));
		obj.LoadSound(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadFont(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Like LoadMap, LoadFont takes a parameterless Action callback.
		Action arg1 = (Action)LuaScriptMgr.GetNetObject(L, 3, typeof(Action));
		obj.LoadFont(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadLuaPack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// This callback is typed Action<AssetBundle>, so it gets the bundle rather than a
		// UnityEngine.Object.
		Action<AssetBundle> arg1 = (Action<AssetBundle>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<AssetBundle>));
		obj.LoadLuaPack(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadPackShader(IntPtr L)
	{
		// Four slots are expected: the instance, two strings at indices 2 and 3, and the callback
		// at index 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		Action<UnityEngine.Object> arg2 = (Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 4, typeof(Action<UnityEngine.Object>));
		obj.LoadPackShader(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadPackItem(IntPtr L)
	{
		// Same layout as LoadPackShader: the instance, two strings, then the callback at index 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		Action<UnityEngine.Object> arg2 = (Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 4, typeof(Action<UnityEngine.Object>));
		obj.LoadPackItem(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnloadPack(IntPtr L)
	{
		// Only the instance and a name are expected, and no callback is passed on.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LoadMgr obj = (LoadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LoadMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.UnloadPack(arg0);
		return 0;
	}
}
