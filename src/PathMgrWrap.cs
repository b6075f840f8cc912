/*
 * Exposes PathMgr to Lua. Register builds a table of callable methods and a table of properties,
 * each property pairing a getter with a setter or null, and hands both to LuaScriptMgr.RegisterLib
 * under the name PathMgr with object as the base type. Each callback reads its arguments from the
 * Lua stack behind L, calls into PathMgr, pushes any result and returns how many values it pushed.
 * Static values such as VersionFile or Inst are read straight from the class. Instance properties
 * first take self from stack slot 1 and raise a Lua error when no object is found there.
 */
using System;
using LuaInterface;

public class PathMgrWrap
	{
    public PathMgrWrap() { }
    #region method

    /// <summary>
    /// Type object that GetClassType hands back, set once by the static initializer.
    /// </summary>
    private static System.Type classType = typeof(PathMgr);
    
    public static void Register(System.IntPtr L)
		{
        // These names are the keys Lua code calls: New maps to the parameterless constructor
        // wrapper, and GetClassType returns the reflected type.
        LuaMethod[] methods = new LuaMethod[] {
              new LuaMethod("UpdateResMap", UpdateResMap),
              new LuaMethod("GetResPath", GetResPath),
              new LuaMethod("New", _CreatePathMgr),
              new LuaMethod("GetClassType", GetClassType),
        };

        // A null setter leaves that property without a write callback; only ResSeverAddress,
        // UseServerAddress, AppSeverAddress and AppSeverPort get one.
        LuaField[] fields = new LuaField[] {
              new LuaField("VersionFile", get_VersionFile, null),
              new LuaField("MD5File", get_MD5File, null),
              new LuaField("GameResourcsFile", get_GameResourcsFile, null),
              new LuaField("UrlAddStr", get_UrlAddStr, null),
              new LuaField("header", get_header, null),
              new LuaField("ResSeverAddress", get_ResSeverAddress, set_ResSeverAddress),
              new LuaField("UseServerAddress", get_UseServerAddress, set_UseServerAddress),
              new LuaField("AppSeverAddress", get_AppSeverAddress, set_AppSeverAddress),
              new LuaField("AppSeverPort", get_AppSeverPort, set_AppSeverPort),
              new LuaField("Inst", get_Inst, null),
              new LuaField("PkgPath", get_PkgPath, null),
              new LuaField("WriteablePath", get_WriteablePath, null),
              new LuaField("WriteableLoadPath", get_WriteableLoadPath, null),
        };

        // The last argument is the base type for the registered class: object here, where the
        // component wrappers below pass MonoBehaviour.
        LuaScriptMgr.RegisterLib(L, "PathMgr", typeof(PathMgr), methods, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreatePathMgr(IntPtr L)
		{
        // lua_gettop gives the number of values passed, so PathMgr.New() sees 0 and builds an
        // instance, while PathMgr.New(x) sees 1 and takes the error branch.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
				{
            PathMgr obj = new PathMgr();
            // The return value of 1 tells Lua that one result, the new instance, is on the stack.
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
		 else {
            LuaDLL.luaL_error(L, "invalid arguments to method: PathMgr.New");
        }

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
		{
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_VersionFile(IntPtr L)
		{
        // VersionFile, MD5File, GameResourcsFile, UrlAddStr and header are static members of
        // PathMgr, so these getters ignore the stack and push the class value directly.
        LuaScriptMgr.Push(L, PathMgr.VersionFile);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_MD5File(IntPtr L)
		{
        LuaScriptMgr.Push(L, PathMgr.MD5File);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_GameResourcsFile(IntPtr L)
		{
        LuaScriptMgr.Push(L, PathMgr.GameResourcsFile);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UrlAddStr(IntPtr L)
		{
        LuaScriptMgr.Push(L, PathMgr.UrlAddStr);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_header(IntPtr L)
		{
        LuaScriptMgr.Push(L, PathMgr.header);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ResSeverAddress(IntPtr L)
		{
        // Slot 1 holds whatever was indexed, and GetLuaObject maps it back to its C# object; a
        // null result is split below by the Lua type of that slot.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PathMgr obj = (PathMgr)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            // A table in slot 1 means the name was looked up on a plain table rather than on an
            // instance, so the error reports an unknown member; anything else gets the nil-index
            // message.
            if (types == LuaTypes.LUA_TTABLE)
							{
               LuaDLL.luaL_error(L, "unknown member name ResSeverAddress");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index ResSeverAddress on a nil value");
            }
        }
        // Instance property, read from the object found in slot 1.
        LuaScriptMgr.Push(L,obj.ResSeverAddress);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_UseServerAddress(IntPtr L)
		{
        // Same self lookup and error split as get_ResSeverAddress, for UseServerAddress.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PathMgr obj = (PathMgr)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
								{
               LuaDLL.luaL_error(L, "unknown member name UseServerAddress");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index UseServerAddress on a nil value");
            }
        }
        LuaScriptMgr.Push(L,obj.UseServerAddress);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AppSeverAddress(IntPtr L)
		{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PathMgr obj = (PathMgr)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
							{
               LuaDLL.luaL_error(L, "unknown member name AppSeverAddress");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index AppSeverAddress on a nil value");
            }
        }
        // AppSeverAddress is read from the instance in the same way.
        LuaScriptMgr.Push(L,obj.AppSeverAddress);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AppSeverPort(IntPtr L)
		{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PathMgr obj = (PathMgr)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
							{
               LuaDLL.luaL_error(L, "unknown member name AppSeverPort");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index AppSeverPort on a nil value");
            }
        }
        LuaScriptMgr.Push(L,obj.AppSeverPort);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Inst(IntPtr L)
		{
        // Inst is static, so no self is read; PushObject is used for the object value, as in New.
        LuaScriptMgr.PushObject(L, PathMgr.Inst);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PkgPath(IntPtr L)
		{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PathMgr obj = (PathMgr)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
							{
               LuaDLL.luaL_error(L, "unknown member name PkgPath");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index PkgPath on a nil value");
            }
        }
        // PkgPath, WriteablePath and WriteableLoadPath are instance properties with no setter
        // registered, so Lua has a callback to read them but none to change them.
        LuaScriptMgr.Push(L,obj.PkgPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WriteablePath(IntPtr L)
		{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PathMgr obj = (PathMgr)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
							{
               LuaDLL.luaL_error(L, "unknown member name WriteablePath");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index WriteablePath on a nil value");
            }
        }
        LuaScriptMgr.Push(L,obj.WriteablePath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_WriteableLoadPath(IntPtr L)
		{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PathMgr obj = (PathMgr)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
							{
               LuaDLL.luaL_error(L, "unknown member name WriteableLoadPath");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index WriteableLoadPath on a nil value");
            }
        }
        LuaScriptMgr.Push(L,obj.WriteableLoadPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ResSeverAddress(IntPtr L)
		{
        // A setter runs as __newindex, so the stack is self, key, value: slot 1 is the object,
        // slot 3 the new value, and slot 2, the property name, is not read.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PathMgr obj = (PathMgr)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
							{
               LuaDLL.luaL_error(L, "unknown member name ResSeverAddress");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index ResSeverAddress on a nil value");
            }
        }
        // The value is taken as a string, so obj.ResSeverAddress = "x" stores x; nothing is
        // pushed, so 0 is returned.
        obj.ResSeverAddress = LuaScriptMgr.GetString(L, 3);
				return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_UseServerAddress(IntPtr L)
		{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PathMgr obj = (PathMgr)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
							{
               LuaDLL.luaL_error(L, "unknown member name UseServerAddress");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index UseServerAddress on a nil value");
            }
        }
        // UseServerAddress is also assigned from the string read at slot 3.
        obj.UseServerAddress = LuaScriptMgr.GetString(L, 3);
				return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_AppSeverAddress(IntPtr L)
		{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PathMgr obj = (PathMgr)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
							{
               LuaDLL.luaL_error(L, "unknown member name AppSeverAddress");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index AppSeverAddress on a nil value");
            }
        }
        obj.AppSeverAddress = LuaScriptMgr.GetString(L, 3);
				return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_AppSeverPort(IntPtr L)
		{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PathMgr obj = (PathMgr)o;

        if(obj == null)
				{
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
							{
               LuaDLL.luaL_error(L, "unknown member name AppSeverPort");
            }
					 else
								{
               LuaDLL.luaL_error(L, "attempt to index AppSeverPort on a nil value");
            }
        }
        // AppSeverPort is also taken through GetString, as a string and not as a number.
        obj.AppSeverPort = LuaScriptMgr.GetString(L, 3);
				return 0;
    }


    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UpdateResMap(IntPtr L)
		{
        // The method-call form obj:UpdateResMap() puts one value, self, on the stack, and that is
        // the count checked here.
        LuaScriptMgr.CheckArgsCount(L, 1);
        // GetNetObjectSelf fetches slot 1 as the PathMgr self and is given the type name for its
        // error text.
        PathMgr obj = (PathMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathMgr");
        obj.UpdateResMap();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetResPath(IntPtr L)
		{
        // Two values are expected, self and the key: mgr:GetResPath("a") gives a count of 2, and
        // the resolved path string is pushed as the single result.
        LuaScriptMgr.CheckArgsCount(L, 2);
        PathMgr obj = (PathMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "PathMgr");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        string o = obj.GetResPath(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }
    #endregion
}
