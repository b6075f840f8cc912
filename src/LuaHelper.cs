using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using LuaInterface;
using LumiSoft.Net.STUN.Client;

/// <summary>
/// Turns Lua functions into the C# delegates the engine's events and the managers take. While Close
/// is set (the game is being released) the delegates call nothing.
/// </summary>
public class LuaHelper
{
	public static bool Close = false;

	public delegate void PTLCallBack2D(Collider2D collider);
	public delegate void ETLCallBack1(GameObject go);
	public delegate void ETLCallBack2(GameObject go, Vector2 delta);
	public delegate void ETLCallBack3(GameObject go, bool state);
	public delegate void NTGCallBack(STUN_NetType netType);
	public delegate void RAPCallBack(int fromUserID, int symmetricUserID, string addr, int port);
	public delegate void CECCallBack(string error);

	static void Call(LuaFunction func, params object[] args)
	{
		if (!Close && func != null)
		{
			func.Call(args);
		}
	}

	public static Action Action(LuaFunction func)
	{
		return () => Call(func);
	}

	public static UnityAction UnityAction(LuaFunction func)
	{
		return () => Call(func);
	}

	public static UnityAction<bool> UnityActionBool(LuaFunction func)
	{
		return (bool isOn) => Call(func, isOn);
	}

	public static Action<UnityEngine.Object> CustomAction(LuaFunction func)
	{
		return (UnityEngine.Object ob) => Call(func, ob);
	}

	// The array's items become the Lua function's arguments.
	public static Action<object[]> CommomAction(LuaFunction func)
	{
		return (object[] args) => Call(func, args);
	}

	public static void StringAction(InputField.SubmitEvent submitEvent, LuaFunction func)
	{
		submitEvent.AddListener((string text) => Call(func, text));
	}

	public static PTLCallBack2D PhysicTriggerAction2D(LuaFunction func)
	{
		return (Collider2D collider) => Call(func, collider);
	}

	public static ETLCallBack1 EventTriggerAction1(LuaFunction func)
	{
		return (GameObject go) => Call(func, go);
	}

	public static ETLCallBack2 EventTriggerAction2(LuaFunction func)
	{
		return (GameObject go, Vector2 delta) => Call(func, go, delta);
	}

	public static ETLCallBack3 EventTriggerAction3(LuaFunction func)
	{
		return (GameObject go, bool state) => Call(func, go, state);
	}

	public static NTGCallBack NetTypeGainCallBack(LuaFunction func)
	{
		return (STUN_NetType netType) => Call(func, netType);
	}

	public static RAPCallBack ReplaceAddrPortCallBack(LuaFunction func)
	{
		return (int fromUserID, int symmetricUserID, string addr, int port) => Call(func, fromUserID, symmetricUserID, addr, port);
	}

	public static CECCallBack ClientErrorCollectCallBack(LuaFunction func)
	{
		return (string error) => Call(func, error);
	}

	public static Action CustomActionNoArg(LuaFunction func)
	{
		return () => Call(func);
	}

	// A server message: its command and its body as a Lua string.
	public static Action<int, LuaStringBuffer> NetAction(LuaFunction func)
	{
		return (int cmd, LuaStringBuffer buffer) => Call(func, cmd, buffer);
	}

	public static Action<float> FloatAction(LuaFunction func)
	{
		return (float value) => Call(func, value);
	}

	public static object CloneOb(UnityEngine.Object ob)
	{
		return UnityEngine.Object.Instantiate(ob);
	}

	// Items of an array or collection, characters of a string; 0 for anything else.
	public static object GetLength(object ob)
	{
		if (ob is string) return ((string)ob).Length;
		if (ob is System.Collections.ICollection) return ((System.Collections.ICollection)ob).Count;
		return 0;
	}

	public static void UnityGC()
	{
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}

	// A live engine object (a destroyed one is not).
	public static bool IsUObject(object ob)
	{
		return ob is UnityEngine.Object && (UnityEngine.Object)ob != null;
	}

	public static string ShowOb(object ob)
	{
		return ob == null ? "null" : ob.GetType().FullName + ": " + ob;
	}
}
