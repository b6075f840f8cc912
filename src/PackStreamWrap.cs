using System;
using LuaInterface;

/// <summary>
/// Exposes PackStream to Lua as a plain .NET object, so scripts can build the frame they hand to
/// NetMgr.SendByte.
/// </summary>
public class PackStreamWrap
{
	public PackStreamWrap()
	{
	}

	static Type classType = typeof(PackStream);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("WriteUint8", WriteUint8),
			new LuaMethod("WriteInt8", WriteInt8),
			new LuaMethod("WriteUint16", WriteUint16),
			new LuaMethod("ToArray", ToArray),
			new LuaMethod("Reset", Reset),
			new LuaMethod("New", _CreatePackStream),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "PackStream", typeof(PackStream), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePackStream(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			PackStream obj = new PackStream();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: PackStream.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteUint8(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PackStream obj = (PackStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "PackStream");
		// The Lua number is cast to the written width; a value outside it does not keep its value.
		byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteUint8(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteInt8(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PackStream obj = (PackStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "PackStream");
		sbyte arg0 = (sbyte)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteInt8(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteUint16(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PackStream obj = (PackStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "PackStream");
		ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteUint16(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PackStream obj = (PackStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "PackStream");
		// A copy of the bytes written so far, as a .NET byte array; later writes do not change it.
		byte[] o = obj.ToArray();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PackStream obj = (PackStream)LuaScriptMgr.GetNetObjectSelf(L, 1, "PackStream");
		obj.Reset();
		return 0;
	}
}
