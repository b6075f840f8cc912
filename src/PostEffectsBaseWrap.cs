/*
 * Registers PostEffectsBase for Lua as a MonoBehaviour-based class with no fields: Lua can get its
 * type and compare instances with ==, but New always raises an error.
 */
using System;
using LuaInterface;

public class PostEffectsBaseWrap
	{
    public PostEffectsBaseWrap() { }
    #region method

    private static System.Type classType = typeof(PostEffectsBase);
    
    public static void Register(System.IntPtr L)
		{
        LuaMethod[] methods = new LuaMethod[] {
              new LuaMethod("New", _CreatePostEffectsBase),
              new LuaMethod("GetClassType", GetClassType),
              new LuaMethod("__eq", Lua_Eq),
        };

        LuaField[] fields = new LuaField[] {
        };

        // The empty field list means no properties are exposed beyond what the base type provides.
        LuaScriptMgr.RegisterLib(L, "PostEffectsBase", typeof(PostEffectsBase), methods, fields, typeof(UnityEngine.MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreatePostEffectsBase(IntPtr L)
		{
        LuaDLL.luaL_error(L, "PostEffectsBase class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
		{
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
		{
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Values that are not Unity objects become null, so two of them compare equal; otherwise
        // Unity's == operator decides.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    #endregion
}
