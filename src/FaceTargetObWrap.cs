/*
 * Exposes the FaceTargetOb component to Lua. Register binds SetTarget, New, GetClassType and __eq
 * under the global name FaceTargetOb, and gives MonoBehaviour as its base type. Each callback
 * reads its arguments from the Lua stack and returns how many results it pushed.
 */
using LuaInterface;

public class FaceTargetObWrap
{
	private static System.Type classType = typeof(FaceTargetOb);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
                   new LuaMethod("SetTarget", SetTarget),
			new LuaMethod("New", _CreateFaceTargetOb),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};
		LuaField[] fields = new LuaField[]
		{
		};
		LuaScriptMgr.RegisterLib(L, "FaceTargetOb", typeof(FaceTargetOb), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFaceTargetOb(System.IntPtr L)
	{
		// Lua calls to New always fail here, since a Unity component is not made with new.
		LuaDLL.luaL_error(L, "FaceTargetOb class does not have a constructor function");
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTarget(System.IntPtr L)
	{
		// Two slots are needed: the FaceTargetOb self, then the GameObject. Call it with colon
		// syntax so that self fills slot 1.
		LuaScriptMgr.CheckArgsCount(L, 2);
		FaceTargetOb obj = (FaceTargetOb)LuaScriptMgr.GetUnityObjectSelf(L, 1, "FaceTargetOb");
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
		obj.SetTarget(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
