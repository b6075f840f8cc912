/*
 * Exposes CameraMgr to Lua, registered with object as its base type. Unlike the component
 * wrappers, it has a working New, a read-only Inst field, and camera and texture methods that
 * forward straight to CameraMgr. Instance methods expect the CameraMgr in stack slot 1, as Lua's
 * colon call supplies it, and read their arguments from slot 2 on. Rotate and ResizeCanvas are
 * static, so their arguments start at slot 1. Argument counts are checked before anything is read,
 * and callbacks arrive as Action delegates converted from Lua values.
 */
using LuaInterface;

public class CameraMgrWrap
{
	public CameraMgrWrap() {}
	private static System.Type classType = typeof(CameraMgr);
	public static void Register(System.IntPtr L)
	{
		// These names become keys on the Lua CameraMgr table; the instance entries are meant for
		// colon calls such as CameraMgr.Inst:StopCamera().
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Init", Init),
			new LuaMethod("StartCamera", StartCamera),
			new LuaMethod("ReStartCamera", ReStartCamera),
			new LuaMethod("ChangeCamera", ChangeCamera),
			new LuaMethod("TakePhoto", TakePhoto),
			new LuaMethod("StopCamera", StopCamera),
			new LuaMethod("RotatePhoto", RotatePhoto),
			new LuaMethod("Rotate", Rotate),
			new LuaMethod("ResizeCanvas", ResizeCanvas),
			new LuaMethod("New", _CreateCameraMgr),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The null setter leaves Inst read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Inst", get_Inst, null),
		};

		LuaScriptMgr.RegisterLib(L, "CameraMgr", typeof(CameraMgr), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCameraMgr(System.IntPtr L)
	{
		// lua_gettop gives the number of arguments passed to New; only zero is accepted, so
		// CameraMgr.New() builds an instance and CameraMgr.New(x) raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CameraMgr obj = new CameraMgr();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CameraMgr.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Inst(System.IntPtr L)
	{
		// Reads the static CameraMgr.Inst on each access, so Lua sees its value at the moment of
		// the read.
		LuaScriptMgr.PushObject(L, CameraMgr.Inst);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(System.IntPtr L)
	{
		// Two slots: the CameraMgr receiver and the MonoBehaviour passed on to Init.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf resolves slot 1 as the receiver of type CameraMgr.
		CameraMgr obj = (CameraMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "CameraMgr");
		UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.MonoBehaviour));
		obj.Init(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartCamera(System.IntPtr L)
	{
		// Four slots: receiver, a Transform, a callback taking a UnityEngine.Object, and a
		// callback with no arguments.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CameraMgr obj = (CameraMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "CameraMgr");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		// Callbacks are delegates of the exact Action types given here; GetNetObject turns a Lua
		// function into one.
		System.Action<UnityEngine.Object> arg1 = (System.Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.Object>));
		System.Action arg2 = (System.Action)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action));
		obj.StartCamera(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReStartCamera(System.IntPtr L)
	{
		// ReStartCamera, ChangeCamera and TakePhoto share one shape: receiver, a Transform and one
		// Action<UnityEngine.Object> callback, three slots in all.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CameraMgr obj = (CameraMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "CameraMgr");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		System.Action<UnityEngine.Object> arg1 = (System.Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.Object>));
		obj.ReStartCamera(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeCamera(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CameraMgr obj = (CameraMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "CameraMgr");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		System.Action<UnityEngine.Object> arg1 = (System.Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.Object>));
		obj.ChangeCamera(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TakePhoto(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CameraMgr obj = (CameraMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "CameraMgr");
		UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
		System.Action<UnityEngine.Object> arg1 = (System.Action<UnityEngine.Object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.Object>));
		obj.TakePhoto(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopCamera(System.IntPtr L)
	{
		// StopCamera takes only the receiver, so a call that passes any argument fails the count
		// check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CameraMgr obj = (CameraMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "CameraMgr");
		obj.StopCamera();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RotatePhoto(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CameraMgr obj = (CameraMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "CameraMgr");
		UnityEngine.Texture2D arg0 = (UnityEngine.Texture2D)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Texture2D));
		obj.RotatePhoto(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Rotate(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Rotate is static, so the texture is in slot 1 and no receiver is read.
		UnityEngine.Texture2D arg0 = (UnityEngine.Texture2D)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Texture2D));
		// The second argument is truncated to int, so 90.6 becomes 90.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Texture2D o = CameraMgr.Rotate(arg0, arg1);
		// The returned Texture2D is pushed as the single result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ResizeCanvas(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Texture2D arg0 = (UnityEngine.Texture2D)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Texture2D));
		// Both numbers are truncated to int before the call, so 255.9 becomes 255.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.Color32[] o = CameraMgr.ResizeCanvas(arg0, arg1, arg2);
		// PushArray sends the Color32 array back to Lua as one value, counted as the single
		// result.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}
}
