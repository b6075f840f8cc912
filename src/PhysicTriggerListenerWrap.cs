/*
 * Exposes the PhysicTriggerListener component to Lua, registered with MonoBehaviour as its base
 * type. Lua can read or assign the onTriggerEnter2D and onTriggerExit2D delegates, add or remove
 * listeners by string key, and compare two instances with ==, but New only raises an error. When a
 * setter receives a Lua function, it wraps that function in a C# closure that calls back into Lua
 * with the Collider2D. Any other value is converted to the delegate type directly.
 */
using System;
using LuaInterface;
using UnityEngine;

public class PhysicTriggerListenerWrap
	{
    public PhysicTriggerListenerWrap() { }
    #region method

    private static System.Type classType = typeof(PhysicTriggerListener);
    
    public static void Register(System.IntPtr L)
		{
        // __eq is registered so that == between two of these values in Lua is routed to Lua_Eq.
        LuaMethod[] methods = new LuaMethod[] {
              new LuaMethod("AddListener2D", AddListener2D),
              new LuaMethod("RemoveListenerType", RemoveListenerType),
              new LuaMethod("New", _CreatePhysicTriggerListener),
              new LuaMethod("GetClassType", GetClassType),
              new LuaMethod("__eq", Lua_Eq),
        };

        LuaField[] fields = new LuaField[] {
              new LuaField("onTriggerEnter2D", get_onTriggerEnter2D, set_onTriggerEnter2D),
              new LuaField("onTriggerExit2D", get_onTriggerExit2D, set_onTriggerExit2D),
        };

        LuaScriptMgr.RegisterLib(L, "PhysicTriggerListener", typeof(PhysicTriggerListener), methods, fields, typeof(UnityEngine.MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreatePhysicTriggerListener(IntPtr L)
		{
        // No instance can be built from Lua here: New always raises this error.
        LuaDLL.luaL_error(L, "PhysicTriggerListener class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
		{
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_onTriggerEnter2D(IntPtr L)
		{
        // Returns the current delegate, which may be a closure made by the setter below.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PhysicTriggerListener obj = (PhysicTriggerListener)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
							{
               LuaDLL.luaL_error(L, "unknown member name onTriggerEnter2D");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index onTriggerEnter2D on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.onTriggerEnter2D);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_onTriggerExit2D(IntPtr L)
		{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PhysicTriggerListener obj = (PhysicTriggerListener)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
							{
               LuaDLL.luaL_error(L, "unknown member name onTriggerExit2D");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index onTriggerExit2D on a nil value");
            }
        }
        LuaScriptMgr.Push(L, obj.onTriggerExit2D);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_onTriggerEnter2D(IntPtr L)
		{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PhysicTriggerListener obj = (PhysicTriggerListener)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
							{
               LuaDLL.luaL_error(L, "unknown member name onTriggerEnter2D");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index onTriggerEnter2D on a nil value");
            }
        }

        // Slot 3 holds the assigned value, and its Lua type decides how it becomes a
        // PTLCallBack2D.
        LuaTypes funType3 = LuaDLL.lua_type(L, 3);

				if (funType3 != LuaTypes.LUA_TFUNCTION)
				{
					 // Values that are not Lua functions go through GetNetObject and are cast to
					 // the delegate type.
					 obj.onTriggerEnter2D = (LuaHelper.PTLCallBack2D)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaHelper.PTLCallBack2D));
				} 
				else
				{
					 LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
						// The closure keeps func and L and calls the Lua function on each trigger:
						// BeginPCall records the stack top, the collider is pushed, PCall(top, 1)
						// runs the function with that one argument, and EndPCall(top) restores the
						// stack.
						obj.onTriggerEnter2D = (Collider2D param0) =>
						{
							int top = func.BeginPCall();
							LuaScriptMgr.Push(L, param0);
							func.PCall(top, 1);
							func.EndPCall(top);
						};
					
				}
				return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_onTriggerExit2D(IntPtr L)
		{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PhysicTriggerListener obj = (PhysicTriggerListener)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
							{
               LuaDLL.luaL_error(L, "unknown member name onTriggerExit2D");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index onTriggerExit2D on a nil value");
            }
        }

        LuaTypes funType3 = LuaDLL.lua_type(L, 3);

				if (funType3 != LuaTypes.LUA_TFUNCTION)
				{
					 // Same conversion as in set_onTriggerEnter2D, applied to the exit callback.
					 obj.onTriggerExit2D = (LuaHelper.PTLCallBack2D)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaHelper.PTLCallBack2D));
				} 
				else
				{
					 LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
						obj.onTriggerExit2D = (Collider2D param0) =>
						{
							int top = func.BeginPCall();
							LuaScriptMgr.Push(L, param0);
							func.PCall(top, 1);
							func.EndPCall(top);
						};
					
				}
				return 0;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddListener2D(IntPtr L)
		{
        // Expects self, a string key and the callback. Unlike the field setters, the callback here
        // goes only through GetNetObject, which turns a raw Lua function into the delegate.
        LuaScriptMgr.CheckArgsCount(L, 3);
        // GetUnityObjectSelf is used for self here, where PathMgr and PlatFormMgr use
        // GetNetObjectSelf.
        PhysicTriggerListener obj = (PhysicTriggerListener)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PhysicTriggerListener");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        LuaHelper.PTLCallBack2D arg1 = (LuaHelper.PTLCallBack2D)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaHelper.PTLCallBack2D));
        obj.AddListener2D(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RemoveListenerType(IntPtr L)
		{
        // Expects self plus the string key passed on to RemoveListenerType; no result is pushed.
        LuaScriptMgr.CheckArgsCount(L, 2);
        PhysicTriggerListener obj = (PhysicTriggerListener)LuaScriptMgr.GetUnityObjectSelf(L, 1, "PhysicTriggerListener");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        obj.RemoveListenerType(arg0);
        return 0;
    }
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
		{
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as cast turns any value that is not a UnityEngine.Object into null, so two such
        // values compare equal; otherwise Unity's == operator decides.
        UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    #endregion
}
