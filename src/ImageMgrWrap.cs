/*
 * Exposes ImageMgr to Lua as a plain .NET class with a read-only Inst field and three instance
 * methods. Init takes a MonoBehaviour, SaveImage takes a Sprite and a string, and LoadImage takes
 * a string and two integers. Both image calls also take a Lua function as their last argument and
 * push no result.
 */
using LuaInterface;

public class ImageMgrWrap
{
	private static System.Type classType = typeof(ImageMgr);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("SaveImage", SaveImage),
			new LuaMethod("LoadImage", LoadImage),
			new LuaMethod("New", _CreateImageMgr),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Inst", get_Inst, null),
		};
		LuaScriptMgr.RegisterLib(L, "ImageMgr", typeof(ImageMgr), regs, fields, typeof(object));
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateImageMgr(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			ImageMgr obj = new ImageMgr();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ImageMgr.New");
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
		// Inst is exposed read-only, and each read pushes the current static ImageMgr.Inst.
		LuaScriptMgr.PushObject(L,ImageMgr.Inst);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		// Init needs the ImageMgr self plus a MonoBehaviour, fetched from slot 2 as a Unity object
		// of that type.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ImageMgr obj = (ImageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ImageMgr");
		UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.MonoBehaviour));
		obj.Init(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveImage(System.IntPtr L)
	{
		// Four slots are needed: self, the Sprite, the string and the callback.
		LuaScriptMgr.CheckArgsCount(L, 4);
		ImageMgr obj = (ImageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ImageMgr");
		UnityEngine.Sprite arg0 = (UnityEngine.Sprite)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Sprite));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// The callback is an Action<UnityEngine.Object>. GetNetObject turns a plain Lua function
		// into one.
		System.Action<UnityEngine.Object> arg2 = (System.Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action<UnityEngine.Object>));
		obj.SaveImage(arg0,arg1,arg2);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadImage(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		ImageMgr obj = (ImageMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "ImageMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The casts truncate toward zero, so 3.9 from Lua becomes 3 and -3.9 becomes -3.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// The callback has the same type as in SaveImage and is read from slot 5.
		System.Action<UnityEngine.Object> arg3 = (System.Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Action<UnityEngine.Object>));
		obj.LoadImage(arg0,arg1,arg2,arg3);
		return 0;
	}
}
