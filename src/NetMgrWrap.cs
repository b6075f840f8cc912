/*
 * Exposes NetMgr to Lua as a class. It offers a zero-argument constructor, a read-only static
 * Inst, and instance methods for connecting, closing, listener registration, per-frame update and
 * sending. Every instance callback first fixes the exact argument count and takes self from stack
 * slot 1 with GetNetObjectSelf. It then converts the remaining slots by position into strings,
 * numbers or .NET objects before calling the matching NetMgr method. Methods with a result push
 * one value and return 1, and the rest push nothing and return 0, which tells Lua how many results
 * the call produced.
 */
using System;
using LuaInterface;

public class NetMgrWrap
{
	static Type classType = typeof(NetMgr);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ConnectAsync", ConnectAsync),
			new LuaMethod("Connect", Connect),
			new LuaMethod("DisConnect", DisConnect),
			new LuaMethod("Close", Close),
			new LuaMethod("Release", Release),
			new LuaMethod("SetSocket", SetSocket),
			new LuaMethod("RegisterListener", RegisterListener),
			new LuaMethod("UnRegisterListener", UnRegisterListener),
			new LuaMethod("AddListener", AddListener),
			new LuaMethod("RemoveListener", RemoveListener),
			new LuaMethod("Update", Update),
			new LuaMethod("SendByte", SendByte),
			new LuaMethod("Send", Send),
			new LuaMethod("Connected", Connected),
			new LuaMethod("IsSocketConnected", IsSocketConnected),
			new LuaMethod("New", _CreateNetMgr),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Inst", get_Inst, null),
		};

		// Registered with typeof(object) as the base type, and with Inst as its only field, which
		// has no setter.
		LuaScriptMgr.RegisterLib(L, "NetMgr", typeof(NetMgr), regs, fields, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateNetMgr(System.IntPtr L)
	{
		// Only a call with no arguments constructs an instance. Passing anything, even an explicit
		// nil, counts as an argument and leads to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			NetMgr obj = new NetMgr();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: NetMgr.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Inst(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, NetMgr.Inst);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ConnectAsync(System.IntPtr L)
	{
		// Four arguments: self, host string, port number and a UnityAction<bool> callback, which
		// is a delegate of that exact type or a Lua function that GetNetObject turns into one.
		LuaScriptMgr.CheckArgsCount(L, 4);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Lua numbers are doubles, and the int cast truncates the port, so 8080.7 becomes 8080.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.Events.UnityAction<System.Boolean> arg2 = (UnityEngine.Events.UnityAction<System.Boolean>)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.Events.UnityAction<System.Boolean>));
		// ConnectAsync's own bool return becomes the Lua result, and the UnityAction in arg2 is
		// handed over unchanged.
		bool o = obj.ConnectAsync(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Connect(System.IntPtr L)
	{
		// Unlike ConnectAsync, this takes three arguments and no callback, and its bool result is
		// pushed back to Lua.
		LuaScriptMgr.CheckArgsCount(L, 3);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.Connect(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DisConnect(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		obj.DisConnect();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Close(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		obj.Close();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Release(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		obj.Release();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetSocket(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		System.Net.Sockets.Socket arg0 = (System.Net.Sockets.Socket)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Net.Sockets.Socket));
		obj.SetSocket(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RegisterListener(System.IntPtr L)
	{
		// Three arguments: self, an int key, and an ISocketHandler object passed with that key to
		// RegisterListener. UnRegisterListener below takes only the key.
		LuaScriptMgr.CheckArgsCount(L, 3);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ISocketHandler arg1 = (ISocketHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(ISocketHandler));
		obj.RegisterListener(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnRegisterListener(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.UnRegisterListener(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int AddListener(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		// The key is read as a Lua number and truncated to int before it is paired with the
		// callback.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The callback is a System.Action<int, LuaStringBuffer> delegate; GetNetObject turns a raw
		// Lua function into one.
		System.Action<int, LuaStringBuffer> arg1 = (System.Action<int, LuaStringBuffer>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<int, LuaStringBuffer>));
		obj.AddListener(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RemoveListener(System.IntPtr L)
	{
		// Takes the same three arguments as AddListener: self, the int key and the callback
		// delegate.
		LuaScriptMgr.CheckArgsCount(L, 3);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Action<int, LuaStringBuffer> arg1 = (System.Action<int, LuaStringBuffer>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<int, LuaStringBuffer>));
		obj.RemoveListener(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Update(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		// Same shape as MicPhoneMgr.Update: an int truncated from a Lua number, then a float.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			obj.Update(arg0, arg1);
			return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SendByte(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		// The payload is a PackStream (Lua makes one with PackStream.New).
		PackStream arg0 = (PackStream)LuaScriptMgr.GetNetObject(L, 2, typeof(PackStream));
		obj.SendByte(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Send(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		// The first argument is narrowed to a 16-bit short, so it must lie between -32768 and
		// 32767 to arrive unchanged.
		short arg0 = (short)LuaScriptMgr.GetNumber(L, 2);
		// GetVarObject takes slot 3 as whatever value Lua passed and returns it as a plain object,
		// so NetMgr.Send receives it untyped.
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.Send(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Connected(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		// Connected and IsSocketConnected are separate NetMgr calls, and each returns a bool that
		// is pushed as the single result.
		bool o = obj.Connected();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsSocketConnected(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		NetMgr obj = (NetMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "NetMgr");
		bool o = obj.IsSocketConnected();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
