/*
 * Exposes the STUN_NetType enum to Lua as a library table of value getters plus an integer-to-enum
 * converter. Register passes the enums array to LuaScriptMgr.RegisterLib under the enum's full
 * dotted name, binding each listed name to a static callback that pushes one enum value. Each
 * callback returns 1, the count of values it pushed, which the Lua C API uses as the number of
 * results.
 */
using LuaInterface;

public class LumiSoft_Net_STUN_Client_STUN_NetTypeWrap
{
	public LumiSoft_Net_STUN_Client_STUN_NetTypeWrap() {}

	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("UdpBlocked", GetUdpBlocked),
		new LuaMethod("OpenInternet", GetOpenInternet),
		new LuaMethod("SymmetricUdpFirewall", GetSymmetricUdpFirewall),
		new LuaMethod("FullCone", GetFullCone),
		new LuaMethod("RestrictedCone", GetRestrictedCone),
		new LuaMethod("PortRestrictedCone", GetPortRestrictedCone),
		new LuaMethod("Symmetric", GetSymmetric),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "LumiSoft.Net.STUN.Client.STUN_NetType", typeof(LumiSoft.Net.STUN.Client.STUN_NetType), enums);
	}

	/// <summary>
	/// This attribute lets a static method be handed to native Lua as a callback when code is
	/// compiled ahead of time; every callback in these files carries it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetUdpBlocked(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, LumiSoft.Net.STUN.Client.STUN_NetType.UdpBlocked);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetOpenInternet(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, LumiSoft.Net.STUN.Client.STUN_NetType.OpenInternet);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSymmetricUdpFirewall(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, LumiSoft.Net.STUN.Client.STUN_NetType.SymmetricUdpFirewall);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetFullCone(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, LumiSoft.Net.STUN.Client.STUN_NetType.FullCone);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRestrictedCone(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, LumiSoft.Net.STUN.Client.STUN_NetType.RestrictedCone);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetPortRestrictedCone(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, LumiSoft.Net.STUN.Client.STUN_NetType.PortRestrictedCone);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetSymmetric(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, LumiSoft.Net.STUN.Client.STUN_NetType.Symmetric);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber gives 0 for a value that is neither a number nor a numeric string, and the
		// int cast drops any fraction, so 3.9 becomes 3.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// C# allows any int in this cast, so a value that matches no declared member is still
		// pushed as an enum.
		LumiSoft.Net.STUN.Client.STUN_NetType o = (LumiSoft.Net.STUN.Client.STUN_NetType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
