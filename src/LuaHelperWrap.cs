/*
 * Exposes static members of LuaHelper to Lua. Register builds a table of named C# callbacks plus
 * one get/set pair and passes both to LuaScriptMgr.RegisterLib under the Lua name "LuaHelper".
 * Each callback reads its arguments from the Lua stack by position, starting at slot 1. It then
 * calls the matching LuaHelper method, pushes any result, and returns the number of values it
 * pushed. Most entries take a single Lua function and return a C# delegate built from it, so Lua
 * scripts can pass callbacks into C# and Unity event APIs.
 */
using LuaInterface;

public class LuaHelperWrap
{
	public LuaHelperWrap()
	{
	}
	/// <summary>
	/// Cached Type object that GetClassType hands back to Lua.
	/// </summary>
	private static System.Type classType = typeof(LuaHelper);

	public static void Register(System.IntPtr L)
	{
        // The string in each entry is the name Lua code calls, and it can differ from the C#
        // method. For example, "New" maps to _CreateLuaHelper. Renaming a string here changes the
        // Lua-side API, even if the C# side stays the same.
        LuaMethod[] regs = new LuaMethod[]
                     {
					new LuaMethod("Action", Action),
					new LuaMethod("UnityAction", UnityAction),
					new LuaMethod("UnityActionBool", UnityActionBool),
					new LuaMethod("CustomAction", CustomAction),
					new LuaMethod("CommomAction", CommomAction),
					new LuaMethod("StringAction", StringAction),
					new LuaMethod("PhysicTriggerAction2D", PhysicTriggerAction2D),
					new LuaMethod("EventTriggerAction1", EventTriggerAction1),
					new LuaMethod("NetTypeGainCallBack", NetTypeGainCallBack),
					new LuaMethod("ReplaceAddrPortCallBack", ReplaceAddrPortCallBack),
					new LuaMethod("ClientErrorCollectCallBack", ClientErrorCollectCallBack),
					new LuaMethod("EventTriggerAction2", EventTriggerAction2),
					new LuaMethod("EventTriggerAction3", EventTriggerAction3),
					new LuaMethod("CustomActionNoArg", CustomActionNoArg),
					new LuaMethod("NetAction", NetAction),
					new LuaMethod("CloneOb", CloneOb),
					new LuaMethod("GetLength", GetLength),
					new LuaMethod("UnityGC", UnityGC),
					new LuaMethod("IsUObject", IsUObject),
					new LuaMethod("ShowOb", ShowOb),
					new LuaMethod("FloatAction", FloatAction),
					new LuaMethod("New", _CreateLuaHelper),
					new LuaMethod("GetClassType", GetClassType),
		};

        // Close is listed as a field rather than a method, so Lua reads and assigns it as a member
        // through get_Close and set_Close instead of calling it.
        LuaField[] fields = new LuaField[]
                     {
					new LuaField("Close", get_Close, set_Close),
		 };

        // Registers the method and field tables under the library name "LuaHelper", bound to
        // typeof(LuaHelper).
        LuaScriptMgr.RegisterLib(L, "LuaHelper", typeof(LuaHelper), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaHelper(System.IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so LuaHelper.New from Lua
		// fails every time. The return statement only satisfies the delegate signature.
		LuaDLL.luaL_error(L, "LuaHelper class does not have a constructor function");
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Returns 1 because exactly one value, the Type, was pushed.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Close(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, LuaHelper.Close);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Close(System.IntPtr L)
	{
		// The new value is read from slot 3, after the two slots that precede it in a field
		// assignment. A non-boolean value there is handled by GetBoolean, not by this method.
		LuaHelper.Close = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Action(System.IntPtr L)
	{
		// Delegate-factory pattern shared by most methods below: check the arity, fetch the Lua
		// function at slot 1, let LuaHelper wrap it in a delegate, push that delegate, and return
		// 1 for the single pushed value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Action o = LuaHelper.Action(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityAction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		UnityEngine.Events.UnityAction o = LuaHelper.UnityAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityActionBool(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		UnityEngine.Events.UnityAction<bool> o = LuaHelper.UnityActionBool(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CustomAction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Action<UnityEngine.Object> o = LuaHelper.CustomAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CommomAction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Action<object[]> o = LuaHelper.CommomAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StringAction(System.IntPtr L)
	{
		// This is the only method with two arguments. Slot 1 holds the InputField submit event and
		// slot 2 holds the Lua function. Nothing is pushed, so the method returns 0 and Lua
		// receives no result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObject is given the expected type, and its result is cast, so slot 1 must hold a
		// SubmitEvent object.
		UnityEngine.UI.InputField.SubmitEvent arg0 = (UnityEngine.UI.InputField.SubmitEvent)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.UI.InputField.SubmitEvent));
		LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		LuaHelper.StringAction(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PhysicTriggerAction2D(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		LuaHelper.PTLCallBack2D o = LuaHelper.PhysicTriggerAction2D(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EventTriggerAction1(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		LuaHelper.ETLCallBack1 o = LuaHelper.EventTriggerAction1(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NetTypeGainCallBack(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		LuaHelper.NTGCallBack o = LuaHelper.NetTypeGainCallBack(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReplaceAddrPortCallBack(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		LuaHelper.RAPCallBack o = LuaHelper.ReplaceAddrPortCallBack(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClientErrorCollectCallBack(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		LuaHelper.CECCallBack o = LuaHelper.ClientErrorCollectCallBack(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EventTriggerAction2(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		LuaHelper.ETLCallBack2 o = LuaHelper.EventTriggerAction2(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EventTriggerAction3(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		LuaHelper.ETLCallBack3 o = LuaHelper.EventTriggerAction3(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CustomActionNoArg(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		System.Action o = LuaHelper.CustomActionNoArg(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NetAction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		// The delegate takes an int and a LuaStringBuffer, so LuaHelper decides how those two
		// values reach the wrapped Lua function.
		System.Action<int, LuaStringBuffer> o = LuaHelper.NetAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloneOb(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The argument is fetched as a UnityEngine.Object. CloneOb returns a plain object, so
		// PushVarObject is used, letting the push choose how to represent the clone from its
		// runtime type.
		UnityEngine.Object arg0 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
		object o = LuaHelper.CloneOb(arg0);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLength(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value as an object. The type-specific handling is left to
		// LuaHelper.GetLength, and its object result is pushed with PushVarObject.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		object o = LuaHelper.GetLength(arg0);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnityGC(System.IntPtr L)
	{
		// Takes no arguments and pushes nothing, so the method returns 0.
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaHelper.UnityGC();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsUObject(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The argument is read as an untyped object so that any Lua value can be tested. The bool
		// result is pushed as a Lua boolean.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		System.Boolean o = LuaHelper.IsUObject(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowOb(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Any Lua value is accepted, and the string that LuaHelper.ShowOb produces for it is
		// returned to Lua.
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		string o = LuaHelper.ShowOb(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FloatAction(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
		// Wraps the Lua function in an Action<float> for C# or Unity APIs that report a single
		// float.
		System.Action<float> o = LuaHelper.FloatAction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
