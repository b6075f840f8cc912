/*
 * Exposes SDKMgr to Lua as a library named "SDKMgr": Register builds tables of method and field
 * callbacks and passes them to LuaScriptMgr.RegisterLib. Each callback follows the Lua C-function
 * contract. It reads its arguments from the Lua stack, calls the matching SDKMgr member, and
 * returns how many values it pushed back. Instance methods expect the SDKMgr object in slot 1,
 * where a colon call from Lua places it, so every argument count includes that self slot.
 * StartLogin and StartPay choose among overloads by argument type or count and raise a Lua error
 * when no overload matches.
 */
using System;
using LuaInterface;

public class SDKMgrWrap
{
	public SDKMgrWrap()
	{
	}

	/// <summary>
	/// GetClassType pushes this value so Lua code can get the wrapped System.Type.
	/// </summary>
	private static Type classType = typeof(SDKMgr);

	public static void Register(IntPtr L)
	{
		// Lua scripts reach each method by these exact strings, so renaming a key breaks every
		// script that uses the old name. "New" maps to the constructor wrapper rather than to an
		// SDKMgr method.
		LuaMethod[] regs = new LuaMethod[]{

			new LuaMethod("IsInstantalled", IsInstantalled),	
			new LuaMethod("GetPlatForm", GetPlatForm),	
			new LuaMethod("GetPf", GetPf),	
			new LuaMethod("GetPfKey", GetPfKey),	
			new LuaMethod("StartLogin", StartLogin),	
			new LuaMethod("LoginOut", LoginOut),	
			new LuaMethod("logout", logout),	
			new LuaMethod("StartPay", StartPay),	
			new LuaMethod("copyTextToClipboard", copyTextToClipboard),	
			new LuaMethod("StartLocationServer", StartLocationServer),	
			new LuaMethod("StopLocationServer", StopLocationServer),	
			new LuaMethod("ShowSystemTip", ShowSystemTip),	
			new LuaMethod("SendToken", SendToken),	
			new LuaMethod("Friendster", Friendster),	
			new LuaMethod("OpenPhoto", OpenPhoto),	
			new LuaMethod("PayforSomething", PayforSomething),	
			new LuaMethod("LocalPush", LocalPush),	
			new LuaMethod("ClearPush", ClearPush),	
			new LuaMethod("GetUniqueIdentifier", GetUniqueIdentifier),	
			new LuaMethod("GetPlatformData", GetPlatformData),	
			new LuaMethod("rol", rol),	
			new LuaMethod("ror", ror),	
			new LuaMethod("bxor", bxor),	
			new LuaMethod("rShift", rShift),	
            new LuaMethod("New", _CreateSDKMgr),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// "a" has both a getter and a setter. "Inst" gets a null setter, so Lua can read it but
		// has no assignment callback for it.
		LuaField[] fields = new LuaField[]{
			new LuaField("a", get_a, set_a),
			new LuaField("Inst", get_Inst, null),
		};

		// System.Object is given as the base type, so SDKMgr is registered as a plain .NET class
		// and not as a Unity component.
		LuaScriptMgr.RegisterLib(L, "SDKMgr", typeof(SDKMgr), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSDKMgr(IntPtr L)
	{
		// For New, lua_gettop gives the number of arguments passed. Only the zero-argument form is
		// accepted.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SDKMgr obj = new SDKMgr();
			// Returning 1 tells Lua that the pushed object is the single result of the call.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error in the calling script. The return after it only satisfies
		// the C# signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: SDKMgr.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType (IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_a(IntPtr L)
    {
        // "a" is static, so no instance is read from the stack.
        LuaScriptMgr.Push(L, SDKMgr.a);
		return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Inst(IntPtr L)
    {
        // This pushes whatever SDKMgr.Inst currently holds. Lua has no matching setter.
        LuaScriptMgr.PushObject(L, SDKMgr.Inst);
		return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_a(IntPtr L)
    {
        // In Lua's assignment convention the stack holds table, key and value, so the new value is
        // in slot 3. The cast from the Lua number truncates toward zero, so 7.9 stores 7 and -2.5
        // stores -2.
        SDKMgr.a = (Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsInstantalled(IntPtr L)
	{
		// CheckArgsCount expects exactly two slots: the instance and one integer.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
		Boolean o = obj.IsInstantalled(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlatForm(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		Int32 o = obj.GetPlatForm();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPf(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		String o = obj.GetPf();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPfKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		String o = obj.GetPfKey();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartLogin(IntPtr L)
	{
        int count = LuaDLL.lua_gettop(L);

        // CheckTypes starts at slot 1, so it checks the instance and then an Int32 in slot 2. The
        // number form is tested before the string form, so a Lua number always selects the Int32
        // overload.
        if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SDKMgr), typeof(Int32)))
		{
			SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
			// Slot 2 was already type-checked, so the raw lua_tonumber read is enough here.
			Int32 arg0 = (Int32)LuaDLL.lua_tonumber(L, 2);
			obj.StartLogin(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(SDKMgr), typeof(string)))
        {
            SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
            string arg0 = LuaScriptMgr.GetString(L, 2);
            obj.StartLogin(arg0);
            return 0;
        }

        // A count other than 2, or a slot-2 value matching neither type, ends here.
        LuaDLL.luaL_error(L, "invalid arguments to method: SDKMgr.StartLogin");
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoginOut(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		obj.LoginOut();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int logout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		obj.logout();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartPay(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Overloads are chosen by count alone, with no type checks. Six slots are the instance,
		// four strings and a boolean.
		if (count == 6)
		{
			SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			string arg3 = LuaScriptMgr.GetLuaString(L, 5);
			Boolean arg4 = LuaScriptMgr.GetBoolean(L, 6);
			obj.StartPay(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		else if (count == 9)
		{
			SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			string arg3 = LuaScriptMgr.GetLuaString(L, 5);
			string arg4 = LuaScriptMgr.GetLuaString(L, 6);
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
			int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
			int arg7 = (int)LuaScriptMgr.GetNumber(L, 9);
			obj.StartPay(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
			return 0;
		}

        // Any other count, for example seven values, raises this error.
        LuaDLL.luaL_error(L, "invalid arguments to method: SDKMgr.StartPay");
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int copyTextToClipboard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.copyTextToClipboard(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartLocationServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		obj.StartLocationServer();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopLocationServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		obj.StopLocationServer();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowSystemTip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.ShowSystemTip(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendToken(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		obj.SendToken();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Friendster(IntPtr L)
	{
		// Five slots: the instance, two truncated integers and two strings, passed on in stack
		// order.
		LuaScriptMgr.CheckArgsCount(L, 5);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		string arg3 = LuaScriptMgr.GetLuaString(L, 5);
		obj.Friendster(arg0,arg1,arg2,arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenPhoto(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		obj.OpenPhoto();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PayforSomething(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.PayforSomething(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LocalPush(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.LocalPush(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearPush(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		obj.ClearPush();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUniqueIdentifier(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		String o = obj.GetUniqueIdentifier();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlatformData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		Int32 o = obj.GetPlatformData();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int rol(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		// Both operands are Lua numbers truncated to int before the call, so 3.5 arrives as 3. The
		// int result is pushed back as a Lua number. ror, bxor and rShift below use the same
		// pattern of two integers in and one integer out.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.rol(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ror(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.ror(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int bxor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.bxor(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int rShift(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SDKMgr obj = (SDKMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDKMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.rShift(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

}
