/*
 * Exposes UploadMgr to Lua scripts. Register builds a table of named method callbacks and a table
 * of field getter/setter pairs, and hands both to LuaScriptMgr under the library name "UploadMgr".
 * Each callback reads its arguments from the Lua stack of state L, converts them to .NET types,
 * calls the matching UploadMgr member, and returns how many values it pushed back to Lua. Slot 1
 * holds the UploadMgr instance for every instance member. The field accessors all use the same
 * guard, which raises a Lua error when slot 1 does not resolve to an instance. Lua code can reach
 * these names only after Register has run on that state.
 */
using System;
using LuaInterface;

public class UploadMgrWrap
{
	public UploadMgrWrap()
	{
	}

	/// <summary>
	/// Cached Type object that GetClassType hands to Lua, so each call pushes the same Type
	/// instance.
	/// </summary>
	private static Type classType = typeof(UploadMgr);

	/// <summary>
	/// Must run once per Lua state before scripts use UploadMgr, since this is where every callback
	/// below is bound to its Lua name.
	/// </summary>
	public static void Register(IntPtr L)
	{
        // Each Lua-visible name maps to a static callback here, so the Lua name can differ from
        // the C# member it reaches; "New", for example, goes to _CreateUploadMgr.
        LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("Init", Init),
			new LuaMethod("UploadPNG", UploadPNG),
			new LuaMethod("UploadLog", UploadLog),
			new LuaMethod("DownLoadPNG", DownLoadPNG),
			new LuaMethod("DownLoadPNG2", DownLoadPNG2),
			new LuaMethod("DownLoadNoticeConf", DownLoadNoticeConf),
			new LuaMethod("GetSpriteVector2", GetSpriteVector2),
			new LuaMethod("New", _CreateUploadMgr),
			new LuaMethod("GetClassType", GetClassType),
		};

        // Each entry pairs a getter with a setter; a null setter, as for "Inst", leaves that field
        // with no write callback from Lua.
        LuaField[] fields = new LuaField[]{
			new LuaField("tryUploadLog", get_tryUploadLog, set_tryUploadLog),
			new LuaField("screenShotURL", get_screenShotURL, set_screenShotURL),
			new LuaField("loadImgURL", get_loadImgURL, set_loadImgURL),
			new LuaField("logUploadURL", get_logUploadURL, set_logUploadURL),
			new LuaField("phpArgName", get_phpArgName, set_phpArgName),
			new LuaField("imgFolderURL", get_imgFolderURL, set_imgFolderURL),
			new LuaField("Inst", get_Inst, null),
		};

		// The last argument registers System.Object as the base type of the library.
		LuaScriptMgr.RegisterLib(L, "UploadMgr", typeof(UploadMgr), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUploadMgr(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which is the number of arguments Lua
		// passed.
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless constructor is bound, so New() with any argument, e.g. New(1),
		// falls to the error branch.
		if (count == 0)
		{
			UploadMgr obj = new UploadMgr();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error in the calling script, so the error message names
			// UploadMgr.New for that script.
			LuaDLL.luaL_error(L, "invalid arguments to method: UploadMgr.New");
		}

		// Kept because C# requires every path of the method to return a value.
		return 0;
	}

	/// <summary>
	/// Get UploadMgr.GetClassType
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type itself, not an instance, so Lua receives a reflection handle for
		// UploadMgr.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tryUploadLog(IntPtr L)
	{
		// Slot 1 is the object being indexed; GetLuaObject yields null when it is not a wrapped
		// UploadMgr.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UploadMgr obj = (UploadMgr)o;

		if (obj == null)
		{
			// The Lua type of slot 1 only selects the error wording. A table means a member was
			// looked up on something that is not this class, and anything else is reported as
			// indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tryUploadLog");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tryUploadLog on a nil value");
			}
		}

		// The value is pushed in its .NET form as LuaScriptMgr.Push converts it, and the one
		// pushed value is the getter's result.
		LuaScriptMgr.Push(L, obj.tryUploadLog);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_screenShotURL(IntPtr L)
	{
		// The same null guard as get_tryUploadLog; only the member name in the messages differs.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UploadMgr obj = (UploadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name screenShotURL");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index screenShotURL on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.screenShotURL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loadImgURL(IntPtr L)
	{
		// The same null guard, reporting loadImgURL.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UploadMgr obj = (UploadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name loadImgURL");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index loadImgURL on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.loadImgURL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_logUploadURL(IntPtr L)
	{
		// The same null guard, reporting logUploadURL.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UploadMgr obj = (UploadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name logUploadURL");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index logUploadURL on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.logUploadURL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_phpArgName(IntPtr L)
	{
		// The same null guard, reporting phpArgName.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UploadMgr obj = (UploadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name phpArgName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index phpArgName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.phpArgName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_imgFolderURL(IntPtr L)
	{
		// The same null guard, reporting imgFolderURL.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UploadMgr obj = (UploadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name imgFolderURL");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index imgFolderURL on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.imgFolderURL);
		return 1;
	}

	/// <summary>
	/// Get UploadMgr.Inst
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Inst(IntPtr L)
	{
		// Static member, so no instance is read from the stack; PushObject wraps whatever Inst
		// currently returns.
		LuaScriptMgr.PushObject(L, UploadMgr.Inst);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tryUploadLog(IntPtr L)
	{
		// Setters use the same null check as the getters, so writing a field on a non-instance
		// fails with the same messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UploadMgr obj = (UploadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tryUploadLog");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tryUploadLog on a nil value");
			}
		}

		// The new value sits in slot 3 and slot 2 is not read. Lua numbers arrive as double, and
		// the cast to Int32 truncates toward zero, so 2.9 is stored as 2 and -1.5 as -1.
		obj.tryUploadLog = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_screenShotURL(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UploadMgr obj = (UploadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name screenShotURL");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index screenShotURL on a nil value");
			}
		}

		// The string value is read from slot 3, as in every setter here; these setters push
		// nothing, so they return 0.
		obj.screenShotURL = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_loadImgURL(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UploadMgr obj = (UploadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name loadImgURL");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index loadImgURL on a nil value");
			}
		}

		obj.loadImgURL = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_logUploadURL(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UploadMgr obj = (UploadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name logUploadURL");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index logUploadURL on a nil value");
			}
		}

		obj.logUploadURL = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_phpArgName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UploadMgr obj = (UploadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name phpArgName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index phpArgName on a nil value");
			}
		}

		obj.phpArgName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_imgFolderURL(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UploadMgr obj = (UploadMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name imgFolderURL");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index imgFolderURL on a nil value");
			}
		}

		obj.imgFolderURL = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		// CheckArgsCount counts self, so 2 means one real argument, a MonoBehaviour, passed with
		// colon syntax.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UploadMgr obj = (UploadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "UploadMgr");
		// GetUnityObject converts slot 2 to the requested Unity type before it is cast and passed
		// to Init.
		UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.MonoBehaviour));
		obj.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UploadPNG(IntPtr L)
	{
		// Four slots: the instance, a Texture2D, a string and a completion callback.
		LuaScriptMgr.CheckArgsCount(L, 4);
		UploadMgr obj = (UploadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "UploadMgr");
		UnityEngine.Texture2D arg0 = (UnityEngine.Texture2D)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Texture2D));
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// The callback is a System.Action, or a Lua function that GetNetObject turns into one. The
		// type passed here is what the value is read as.
		System.Action arg2 = (System.Action)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action));
		obj.UploadPNG(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UploadLog(IntPtr L)
	{
		// Three slots: the instance and two strings, passed to UploadLog in stack order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UploadMgr obj = (UploadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "UploadMgr");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.UploadLog(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DownLoadPNG(IntPtr L)
	{
		// Chooses the overload by argument count alone, not by argument types.
		int count = LuaDLL.lua_gettop(L);

		// Four slots select the overload taking a string, a Sprite and a callback that receives a
		// UnityEngine.Object.
		if (count == 4)
		{
			UploadMgr obj = (UploadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "UploadMgr");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.Sprite arg1 = (UnityEngine.Sprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Sprite));
			System.Action<UnityEngine.Object> arg2 = (System.Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<UnityEngine.Object>));
			obj.DownLoadPNG(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 5)
		{
			UploadMgr obj = (UploadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "UploadMgr");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Double arg1 = LuaScriptMgr.GetNumber(L, 3);
			System.Double arg2 = LuaScriptMgr.GetNumber(L, 4);
			System.Action<UnityEngine.Object> arg3 = (System.Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Action<UnityEngine.Object>));
			obj.DownLoadPNG(arg0,arg1,arg2,arg3);
			return 0;
		}

		// Any other count, such as 3 or 6, reaches this error.
		LuaDLL.luaL_error(L, "invalid arguments to method: UploadMgr.DownLoadPNG");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DownLoadPNG2(IntPtr L)
	{
		// The same four-slot shape as the first DownLoadPNG overload, but it calls DownLoadPNG2.
		LuaScriptMgr.CheckArgsCount(L, 4);
		UploadMgr obj = (UploadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "UploadMgr");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Sprite arg1 = (UnityEngine.Sprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Sprite));
		System.Action<UnityEngine.Object> arg2 = (System.Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<UnityEngine.Object>));
		obj.DownLoadPNG2(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DownLoadNoticeConf(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UploadMgr obj = (UploadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "UploadMgr");
		// The callback is read as UnityAction<bool>, so it takes a single boolean argument.
		UnityEngine.Events.UnityAction<System.Boolean> arg0 = (UnityEngine.Events.UnityAction<System.Boolean>)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Events.UnityAction<System.Boolean>));
		obj.DownLoadNoticeConf(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpriteVector2(IntPtr L)
	{
		// Three slots: the instance, a RectTransform and a Sprite.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UploadMgr obj = (UploadMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "UploadMgr");
		UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.RectTransform));
		UnityEngine.Sprite arg1 = (UnityEngine.Sprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Sprite));
		// Nothing is pushed after the call, so Lua gets no return value from GetSpriteVector2.
		obj.GetSpriteVector2(arg0,arg1);
		return 0;
	}
}
