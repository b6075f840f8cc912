/*
 * Exposes the static LeanTween tweening API to Lua scripts through the LuaInterface binding layer.
 * Register builds a list of name-to-handler pairs and a list of getter/setter pairs for
 * LeanTween's static fields, then passes both to LuaScriptMgr.RegisterLib under the Lua name
 * "LeanTween". Each handler follows the Lua C-function convention: it reads its arguments from the
 * Lua stack starting at index 1, calls the matching LeanTween member, pushes any result and
 * returns how many values it pushed. Overloaded members are resolved at call time by argument
 * count and, where counts collide, by the first CheckTypes test that passes, so the order of the
 * branches decides which overload wins. Apart from the cached class type, the wrapper keeps no
 * state of its own; every call goes straight to LeanTween's statics or to the instance passed in
 * as self.
 */
using System;
using LuaInterface;

public class LeanTweenWrap
{
	/// <summary>
	/// Cached System.Type for LeanTween, computed once when the wrapper class is initialized and
	/// returned by GetClassType.
	/// </summary>
	private static Type classType = typeof(LeanTween);

	/// <summary>
	/// Lua code reaches each handler by the string in its pair, not by the C# method name. The @ on
	/// add is the C# verbatim-identifier form and does not change the name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Besides the LeanTween calls, this table maps "New" to a handler that always raises an
		// error, exposes GetClassType so Lua can get the System.Type, and installs Lua_Eq under
		// "__eq", the Lua metamethod used for == comparisons.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("init", init),
			new LuaMethod("reset", reset),
			new LuaMethod("Update", Update),
			new LuaMethod("OnLevelWasLoaded", OnLevelWasLoaded),
			new LuaMethod("update", update),
			new LuaMethod("removeTween", removeTween),
			new LuaMethod("add", @add),
			new LuaMethod("closestRot", closestRot),
			new LuaMethod("cancelAll", cancelAll),
			new LuaMethod("cancel", cancel),
			new LuaMethod("descr", descr),
			new LuaMethod("description", description),
			new LuaMethod("pause", pause),
			new LuaMethod("pauseAll", pauseAll),
			new LuaMethod("resumeAll", resumeAll),
			new LuaMethod("resume", resume),
			new LuaMethod("isTweening", isTweening),
			new LuaMethod("drawBezierPath", drawBezierPath),
			new LuaMethod("logError", logError),
			new LuaMethod("options", options),
			new LuaMethod("play", play),
			new LuaMethod("alpha", alpha),
			new LuaMethod("textAlpha", textAlpha),
			new LuaMethod("alphaVertex", alphaVertex),
			new LuaMethod("color", color),
			new LuaMethod("textColor", textColor),
			new LuaMethod("delayedCall", delayedCall),
			new LuaMethod("destroyAfter", destroyAfter),
			new LuaMethod("move", move),
			new LuaMethod("moveSpline", moveSpline),
			new LuaMethod("moveSplineLocal", moveSplineLocal),
			new LuaMethod("moveMargin", moveMargin),
			new LuaMethod("moveX", moveX),
			new LuaMethod("moveY", moveY),
			new LuaMethod("moveZ", moveZ),
			new LuaMethod("moveLocal", moveLocal),
			new LuaMethod("moveLocalX", moveLocalX),
			new LuaMethod("moveLocalY", moveLocalY),
			new LuaMethod("moveLocalZ", moveLocalZ),
			new LuaMethod("rotate", rotate),
			new LuaMethod("rotateLocal", rotateLocal),
			new LuaMethod("rotateX", rotateX),
			new LuaMethod("rotateY", rotateY),
			new LuaMethod("rotateZ", rotateZ),
			new LuaMethod("rotateAround", rotateAround),
			new LuaMethod("rotateAroundLocal", rotateAroundLocal),
			new LuaMethod("scale", scale),
			new LuaMethod("scaleX", scaleX),
			new LuaMethod("scaleY", scaleY),
			new LuaMethod("scaleZ", scaleZ),
			new LuaMethod("value", value),
			new LuaMethod("delayedSound", delayedSound),
			new LuaMethod("addListener", addListener),
			new LuaMethod("removeListener", removeListener),
			new LuaMethod("dispatchEvent", dispatchEvent),
			new LuaMethod("New", _CreateLeanTween),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq)
		};
		// Each entry names a static field and its getter and setter handlers. The last three
		// entries pass null as the setter, so maxSearch, tweensRunning and tweenEmpty get no write
		// handler from this wrapper.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("throwErrors", get_throwErrors, set_throwErrors),
			new LuaField("tau", get_tau, set_tau),
			new LuaField("dtManual", get_dtManual, set_dtManual),
			new LuaField("startSearch", get_startSearch, set_startSearch),
			new LuaField("d", get_d, set_d),
			new LuaField("EVENTS_MAX", get_EVENTS_MAX, set_EVENTS_MAX),
			new LuaField("LISTENERS_MAX", get_LISTENERS_MAX, set_LISTENERS_MAX),
			new LuaField("maxSearch", get_maxSearch, null),
			new LuaField("tweensRunning", get_tweensRunning, null),
			new LuaField("tweenEmpty", get_tweenEmpty, null)
		};
		// The final argument gives UnityEngine.MonoBehaviour as the base type for the registered
		// library, alongside the LeanTween type and the two tables built above.
		LuaScriptMgr.RegisterLib(L, "LeanTween", typeof(LeanTween), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLeanTween(IntPtr L)
	{
		// Calling LeanTween.New from Lua always ends here with a Lua error, so Lua code has no way
		// to construct LeanTween through this binding. The return of 0 tells Lua that no results
		// were pushed.
		LuaDLL.luaL_error(L, "LeanTween class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type and returns 1 because exactly one value is left on the stack for
		// the caller.
		LuaScriptMgr.Push(L, LeanTweenWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_throwErrors(IntPtr L)
	{
		// Every get_ handler has the same shape: it reads the live static value at the moment of
		// access, pushes it and returns 1. Nothing is cached in the wrapper, so a later change on
		// the C# side shows up on the next read.
		LuaScriptMgr.Push(L, LeanTween.throwErrors);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tau(IntPtr L)
	{
		LuaScriptMgr.Push(L, LeanTween.tau);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dtManual(IntPtr L)
	{
		LuaScriptMgr.Push(L, LeanTween.dtManual);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_startSearch(IntPtr L)
	{
		LuaScriptMgr.Push(L, LeanTween.startSearch);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_d(IntPtr L)
	{
		// d holds an LTDescr object rather than a primitive, so it goes through PushObject instead
		// of the typed Push overloads the other getters use.
		LuaScriptMgr.PushObject(L, LeanTween.d);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EVENTS_MAX(IntPtr L)
	{
		LuaScriptMgr.Push(L, LeanTween.EVENTS_MAX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LISTENERS_MAX(IntPtr L)
	{
		LuaScriptMgr.Push(L, LeanTween.LISTENERS_MAX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxSearch(IntPtr L)
	{
		LuaScriptMgr.Push(L, LeanTween.maxSearch);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tweensRunning(IntPtr L)
	{
		// Read-only from Lua, since its field entry has no setter; the value pushed is whatever
		// LeanTween holds at the time of the read.
		LuaScriptMgr.Push(L, LeanTween.tweensRunning);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tweenEmpty(IntPtr L)
	{
		LuaScriptMgr.Push(L, LeanTween.tweenEmpty);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_throwErrors(IntPtr L)
	{
		// Setters read the new value from stack index 3, where an assignment through __newindex
		// places it after the table at 1 and the key at 2. They return 0 because they push
		// nothing.
		LeanTween.throwErrors = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tau(IntPtr L)
	{
		// Lua numbers arrive as double and are narrowed to float here, so values that need more
		// precision than float offers lose it when stored.
		LeanTween.tau = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dtManual(IntPtr L)
	{
		LeanTween.dtManual = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_startSearch(IntPtr L)
	{
		// The C# (int) cast truncates toward zero: assigning 7.9 from Lua stores 7, and -2.5
		// stores -2.
		LeanTween.startSearch = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_d(IntPtr L)
	{
		// The value at index 3 is fetched as a .NET object and cast to LTDescr; the cast fails
		// with an exception if the object is of another type.
		LeanTween.d = (LTDescr)LuaScriptMgr.GetNetObject(L, 3, typeof(LTDescr));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EVENTS_MAX(IntPtr L)
	{
		// Same truncating conversion as the other integer setters, so 20.6 becomes 20.
		LeanTween.EVENTS_MAX = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LISTENERS_MAX(IntPtr L)
	{
		LeanTween.LISTENERS_MAX = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int init(IntPtr L)
	{
		// Only the number of arguments picks the overload here; the argument's type is not tested
		// before it is read.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			LeanTween.init();
			return 0;
		}
		if (count == 1)
		{
			// The capacity is truncated to an int before being passed on, so init(100.9) becomes
			// init(100).
			int maxSimultaneousTweens = (int)LuaScriptMgr.GetNumber(L, 1);
			LeanTween.init(maxSimultaneousTweens);
			return 0;
		}
		// Any count other than 0 or 1 raises a Lua error naming the method; the return 0 after it
		// reports no results.
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.init");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int reset(IntPtr L)
	{
		// Expects no arguments (0 is the count given to CheckArgsCount) and forwards to the static
		// reset.
		LuaScriptMgr.CheckArgsCount(L, 0);
		LeanTween.reset();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Update(IntPtr L)
	{
		// Update is an instance method, so the LeanTween component must be the first argument
		// (self), for example via Lua colon syntax; the count of 1 covers only that self.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf is given index 1 and the type name "LeanTween" to fetch the instance
		// that receives the call.
		LeanTween leanTween = (LeanTween)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LeanTween");
		leanTween.Update();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnLevelWasLoaded(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LeanTween leanTween = (LeanTween)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LeanTween");
		// The level index at stack position 2 follows self and is truncated to an int before being
		// passed to the instance method.
		int level = (int)LuaScriptMgr.GetNumber(L, 2);
		leanTween.OnLevelWasLoaded(level);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int update(IntPtr L)
	{
		// Lua names are case-sensitive, so this static "update" and the instance "Update" above
		// are registered as two separate entries.
		LuaScriptMgr.CheckArgsCount(L, 0);
		LeanTween.update();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int removeTween(IntPtr L)
	{
		// The overload is chosen by argument count alone: one number selects removeTween(i), two
		// numbers select removeTween(i, uniqueId).
		int count = LuaDLL.lua_gettop(L);
		if (count == 1)
		{
			int i = (int)LuaScriptMgr.GetNumber(L, 1);
			LeanTween.removeTween(i);
			return 0;
		}
		if (count == 2)
		{
			int i = (int)LuaScriptMgr.GetNumber(L, 1);
			// Both values are truncated to int, so removeTween(3.0, 12.7) calls
			// LeanTween.removeTween(3, 12).
			int uniqueId = (int)LuaScriptMgr.GetNumber(L, 2);
			LeanTween.removeTween(i, uniqueId);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.removeTween");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int add(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Argument 1 is read as an array of Vector3 and argument 2 as a single Vector3.
		// LeanTween.add combines them and returns a new array.
		UnityEngine.Vector3[] a = LuaScriptMgr.GetArrayObject<UnityEngine.Vector3>(L, 1);
		UnityEngine.Vector3 b = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3[] o = LeanTween.add(a, b);
		// The result array is pushed back as a single value, hence the return of 1.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int closestRot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both angles are narrowed from Lua doubles to float before the call, and the single float
		// result is pushed back.
		float a = (float)LuaScriptMgr.GetNumber(L, 1);
		float b = (float)LuaScriptMgr.GetNumber(L, 2);
		float o = LeanTween.closestRot(a, b);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int cancelAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes exactly one boolean and returns nothing to Lua.
		bool includeRecursive = LuaScriptMgr.GetBoolean(L, 1);
		LeanTween.cancelAll(includeRecursive);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int cancel(IntPtr L)
	{
		// Five overloads share this name, and the branches are tried from top to bottom. With one
		// argument a number is tested before a GameObject. With two arguments, int with bool is
		// tested first, then GameObject with int, then LTRect with int.
		int count = LuaDLL.lua_gettop(L);
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			// Once CheckTypes has matched, the raw lua_tonumber read is used and truncated to int,
			// so cancel(5.8) cancels id 5.
			int i = (int)LuaDLL.lua_tonumber(L, 1);
			LeanTween.cancel(i);
			return 0;
		}
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			LeanTween.cancel(gameObject);
			return 0;
		}
		// CheckTypes starts at index 1 and checks one type per following stack slot, so this list
		// covers both arguments.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(bool)))
		{
			int i = (int)LuaDLL.lua_tonumber(L, 1);
			bool includeRecursive = LuaDLL.lua_toboolean(L, 2);
			LeanTween.cancel(i, includeRecursive);
			return 0;
		}
		// Reached only if the int-and-bool form did not match, and tried before the LTRect form,
		// so a GameObject target always takes this branch.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(int)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			int uniqueId = (int)LuaDLL.lua_tonumber(L, 2);
			LeanTween.cancel(gameObject, uniqueId);
			return 0;
		}
		// Last two-argument form; any other pair of types falls through to the error below.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTRect), typeof(int)))
		{
			LTRect ltrect = (LTRect)LuaScriptMgr.GetLuaObject(L, 1);
			int uniqueId = (int)LuaDLL.lua_tonumber(L, 2);
			LeanTween.cancel(ltrect, uniqueId);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.cancel");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int descr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int id = (int)LuaScriptMgr.GetNumber(L, 1);
		// The id is truncated to int, and the LTDescr returned is pushed with PushObject as the
		// one result.
		LTDescr o = LeanTween.descr(id);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int description(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int id = (int)LuaScriptMgr.GetNumber(L, 1);
		// Same flow as descr: one truncated id in, one LTDescr pushed back.
		LTDescr o = LeanTween.description(id);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int pause(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// The GameObject form is tested first, then a numeric id. Any other single argument, or
		// any other count, reaches the error.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			LeanTween.pause(gameObject);
			return 0;
		}
		// The id path reads the raw number and truncates it, matching how cancel handles ids.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			int i = (int)LuaDLL.lua_tonumber(L, 1);
			LeanTween.pause(i);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.pause");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int pauseAll(IntPtr L)
	{
		// Takes no arguments and pushes nothing.
		LuaScriptMgr.CheckArgsCount(L, 0);
		LeanTween.pauseAll();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int resumeAll(IntPtr L)
	{
		// Counterpart to pauseAll with the same zero-argument contract.
		LuaScriptMgr.CheckArgsCount(L, 0);
		LeanTween.resumeAll();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int resume(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Same dispatch order as pause, GameObject before a numeric id, so both handlers treat
		// their arguments the same way.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			LeanTween.resume(gameObject);
			return 0;
		}
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			int i = (int)LuaDLL.lua_tonumber(L, 1);
			LeanTween.resume(i);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.resume");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isTweening(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Three single-argument forms tried in order: LTRect, then a numeric id, then GameObject.
		// Each pushes a boolean and returns 1.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTRect)))
		{
			LTRect ltrect = (LTRect)LuaScriptMgr.GetLuaObject(L, 1);
			bool o = LeanTween.isTweening(ltrect);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Reached only when argument 1 is not an LTRect.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			int i = (int)LuaDLL.lua_tonumber(L, 1);
			bool o = LeanTween.isTweening(i);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Last form; a single argument of any other type reaches the error below.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			bool o = LeanTween.isTweening(gameObject);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// The error path returns 0, unlike the successful branches, which each return 1 after
		// pushing their boolean.
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.isTweening");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int drawBezierPath(IntPtr L)
	{
		// Six positional arguments in fixed order: a point, three Vector3 control values, a width
		// number and a Transform. Nothing is returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 6);
		UnityEngine.Vector3 pt = LuaScriptMgr.GetVector3(L, 1);
		UnityEngine.Vector3 a = LuaScriptMgr.GetVector3(L, 2);
		UnityEngine.Vector3 b = LuaScriptMgr.GetVector3(L, 3);
		UnityEngine.Vector3 b2 = LuaScriptMgr.GetVector3(L, 4);
		float w = (float)LuaScriptMgr.GetNumber(L, 5);
		// The Transform is fetched with an explicit type so a value of the wrong kind at index 6
		// is not accepted silently as a Transform.
		UnityEngine.Transform tr = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 6, typeof(UnityEngine.Transform));
		LeanTween.drawBezierPath(pt, a, b, b2, w, tr);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int logError(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string error = LuaScriptMgr.GetLuaString(L, 1);
		// LeanTween.logError returns a plain object, so PushVarObject is used to push it back,
		// letting the pushed value follow the runtime type of whatever is returned.
		object o = LeanTween.logError(error);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int options(IntPtr L)
	{
		// Chooses by count alone: no arguments yields a fresh LTDescr from LeanTween.options(),
		// and one argument treats that argument as the LTDescr seed.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			LTDescr o = LeanTween.options();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 1)
		{
			// The seed is fetched as an LTDescr object before being passed on; the LTDescr that
			// LeanTween returns is pushed as the result.
			LTDescr seed = (LTDescr)LuaScriptMgr.GetNetObject(L, 1, typeof(LTDescr));
			LTDescr o = LeanTween.options(seed);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.options");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int play(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Argument 1 must resolve to a RectTransform and argument 2 to an array of Sprite; the two
		// are passed together to LeanTween.play.
		UnityEngine.RectTransform rectTrans = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.RectTransform));
		UnityEngine.Sprite[] sprites = LuaScriptMgr.GetArrayObject<UnityEngine.Sprite>(L, 2);
		// The LTDescr returned from play is pushed so Lua can keep configuring the tween.
		LTDescr o = LeanTween.play(rectTrans, sprites);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int alpha(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Three targets share the same (target, from, to) shape. They are tried in the order
		// RectTransform, LTRect, GameObject, and only the type of argument 1 tells them apart.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.RectTransform), typeof(float), typeof(float)))
		{
			UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetLuaObject(L, 1);
			float from = (float)LuaDLL.lua_tonumber(L, 2);
			float to = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.alpha(rectTransform, from, to);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Reached only when argument 1 is not a RectTransform.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTRect), typeof(float), typeof(float)))
		{
			LTRect ltrect = (LTRect)LuaScriptMgr.GetLuaObject(L, 1);
			float from = (float)LuaDLL.lua_tonumber(L, 2);
			float to = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.alpha(ltrect, from, to);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Last target form; a different first-argument type, or a count other than 3, reaches the
		// error.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(float), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			float from = (float)LuaDLL.lua_tonumber(L, 2);
			float to = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.alpha(gameObject, from, to);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.alpha");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int textAlpha(IntPtr L)
	{
		// Single fixed form: a RectTransform and two numbers, read through the checked Get helpers
		// rather than raw lua_tonumber.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.RectTransform));
		float from = (float)LuaScriptMgr.GetNumber(L, 2);
		float to = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.textAlpha(rectTransform, from, to);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int alphaVertex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The second argument is the target alpha value and the third is the duration, both
		// narrowed to float.
		float alpha = (float)LuaScriptMgr.GetNumber(L, 2);
		float duration = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.alphaVertex(gameObject, alpha, duration);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int color(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Argument 2 is matched as a LuaTable and then converted with GetColor, so a color reaches
		// this handler as a table. RectTransform is tried before GameObject.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.RectTransform), typeof(LuaTable), typeof(float)))
		{
			UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetLuaObject(L, 1);
			// GetColor builds the Color from the table at index 2; the duration at index 3 is then
			// read as a raw number.
			UnityEngine.Color to = LuaScriptMgr.GetColor(L, 2);
			float duration = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.color(rectTransform, to, duration);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaTable), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Color to = LuaScriptMgr.GetColor(L, 2);
			float duration = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.color(gameObject, to, duration);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.color");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int textColor(IntPtr L)
	{
		// Same argument shape as the RectTransform branch of color, but routed to textColor.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.RectTransform));
		UnityEngine.Color to = LuaScriptMgr.GetColor(L, 2);
		float duration = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.textColor(rectTransform, to, duration);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int delayedCall(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Four overloads. With two arguments (delay, callback), Action<object> is tested before a
		// parameterless Action. With three, a leading GameObject comes first and the same callback
		// order applies.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(float), typeof(Action<object>)))
		{
			float delayTime = (float)LuaDLL.lua_tonumber(L, 1);
			Action<object> callback = (Action<object>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<object>));
			LTDescr o = LeanTween.delayedCall(delayTime, callback);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Reached only if the callback did not pass as Action<object>.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(float), typeof(Action)))
		{
			float delayTime = (float)LuaDLL.lua_tonumber(L, 1);
			Action callback = (Action)LuaScriptMgr.GetNetObject(L, 2, typeof(Action));
			LTDescr o = LeanTween.delayedCall(delayTime, callback);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// The GameObject forms shift every argument one slot to the right, so the delay is at
		// index 2 and the callback at index 3.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(float), typeof(Action<object>)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			float delayTime = (float)LuaDLL.lua_tonumber(L, 2);
			Action<object> callback = (Action<object>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<object>));
			LTDescr o = LeanTween.delayedCall(gameObject, delayTime, callback);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Last form; no other combination is accepted.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(float), typeof(Action)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			float delayTime = (float)LuaDLL.lua_tonumber(L, 2);
			Action callback = (Action)LuaScriptMgr.GetNetObject(L, 3, typeof(Action));
			LTDescr o = LeanTween.delayedCall(gameObject, delayTime, callback);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.delayedCall");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int destroyAfter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The LTRect is read at index 1 and the delay at index 2. The LTDescr that destroyAfter
		// returns is pushed back.
		LTRect rectToDestroy = (LTRect)LuaScriptMgr.GetNetObject(L, 1, typeof(LTRect));
		float delayTime = (float)LuaScriptMgr.GetNumber(L, 2);
		LTDescr o = LeanTween.destroyAfter(rectToDestroy, delayTime);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Every form takes three arguments ending with a time. The type of argument 2 picks the path:
	/// LTSpline, a Vector2 for LTRect, a Vector3 for RectTransform, LTBezierPath, a Vector3 or Vector2
	/// for GameObject, or an array of Vector3 for GameObject. Because checks run in order, LTRect and
	/// RectTransform targets are matched before the GameObject table forms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int move(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Within the GameObject target, LTSpline and LTBezierPath objects are tested before the
		// plain vector forms.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LTSpline), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			LTSpline ltspline = (LTSpline)LuaScriptMgr.GetLuaObject(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.move(gameObject, ltspline, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// For an LTRect target, the table at index 2 is read as a Vector2.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTRect), typeof(LuaTable), typeof(float)))
		{
			LTRect ltrect = (LTRect)LuaScriptMgr.GetLuaObject(L, 1);
			// Only x and y come through, since the table is converted with GetVector2.
			UnityEngine.Vector2 vec = LuaScriptMgr.GetVector2(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.move(ltrect, vec, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.RectTransform), typeof(LuaTable), typeof(float)))
		{
			UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetLuaObject(L, 1);
			// For a RectTransform the same kind of table is read as a full Vector3.
			UnityEngine.Vector3 pos = LuaScriptMgr.GetVector3(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.move(rectTransform, pos, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LTBezierPath), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			LTBezierPath ltbezierPath = (LTBezierPath)LuaScriptMgr.GetLuaObject(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.move(gameObject, ltbezierPath, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// For a GameObject, Vector3 is tested before Vector2, so a table that passes the Vector3
		// check never reaches the Vector2 branch.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(UnityEngine.Vector3), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector3 pos = LuaScriptMgr.GetVector3(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.move(gameObject, pos, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(UnityEngine.Vector2), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector2 vec = LuaScriptMgr.GetVector2(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.move(gameObject, vec, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// An array of tables is converted element by element into Vector3[] for the path overload
		// of move.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaTable[]), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector3[] vec = LuaScriptMgr.GetArrayObject<UnityEngine.Vector3>(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.move(gameObject, vec, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.move");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int moveSpline(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Expects exactly three arguments: the GameObject, an array of Vector3 points and a time.
		// The points are converted from the Lua array before the call.
		UnityEngine.Vector3[] to = LuaScriptMgr.GetArrayObject<UnityEngine.Vector3>(L, 2);
		float time = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.moveSpline(gameObject, to, time);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int moveSplineLocal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Same argument layout as moveSpline, forwarded to the local-space variant.
		UnityEngine.Vector3[] to = LuaScriptMgr.GetArrayObject<UnityEngine.Vector3>(L, 2);
		float time = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.moveSplineLocal(gameObject, to, time);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int moveMargin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LTRect rect = (LTRect)LuaScriptMgr.GetNetObject(L, 1, typeof(LTRect));
		// The margin table is read as a Vector2, so only its x and y are passed on.
		UnityEngine.Vector2 margin = LuaScriptMgr.GetVector2(L, 2);
		float time = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.moveMargin(rect, margin, time);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int moveX(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// RectTransform is tried before GameObject; both take (target, to, time) as numbers.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.RectTransform), typeof(float), typeof(float)))
		{
			UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetLuaObject(L, 1);
			float to = (float)LuaDLL.lua_tonumber(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.moveX(rectTransform, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(float), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			float to = (float)LuaDLL.lua_tonumber(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.moveX(gameObject, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.moveX");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int moveY(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Same dispatch as moveX, with the RectTransform form first.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.RectTransform), typeof(float), typeof(float)))
		{
			UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetLuaObject(L, 1);
			float to = (float)LuaDLL.lua_tonumber(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.moveY(rectTransform, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(float), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			float to = (float)LuaDLL.lua_tonumber(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.moveY(gameObject, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.moveY");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int moveZ(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Same dispatch as moveX, applied to the z axis.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.RectTransform), typeof(float), typeof(float)))
		{
			UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetLuaObject(L, 1);
			float to = (float)LuaDLL.lua_tonumber(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.moveZ(rectTransform, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(float), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			float to = (float)LuaDLL.lua_tonumber(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.moveZ(gameObject, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.moveZ");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int moveLocal(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Four GameObject forms told apart by argument 2: LTBezierPath, then LTSpline, then a
		// single table, then an array of tables.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LTBezierPath), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			LTBezierPath ltbezierPath = (LTBezierPath)LuaScriptMgr.GetLuaObject(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.moveLocal(gameObject, ltbezierPath, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LTSpline), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			LTSpline ltspline = (LTSpline)LuaScriptMgr.GetLuaObject(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.moveLocal(gameObject, ltspline, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// A single table is read as a Vector3 destination.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaTable), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector3 to = LuaScriptMgr.GetVector3(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.moveLocal(gameObject, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// An array of tables becomes Vector3[], giving the path overload of moveLocal.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaTable[]), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector3[] to = LuaScriptMgr.GetArrayObject<UnityEngine.Vector3>(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.moveLocal(gameObject, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.moveLocal");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int moveLocalX(IntPtr L)
	{
		// Fixed form: GameObject, target coordinate and time, all fetched through the checked Get
		// helpers.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float to = (float)LuaScriptMgr.GetNumber(L, 2);
		float time = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.moveLocalX(gameObject, to, time);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int moveLocalY(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float to = (float)LuaScriptMgr.GetNumber(L, 2);
		float time = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.moveLocalY(gameObject, to, time);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int moveLocalZ(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float to = (float)LuaScriptMgr.GetNumber(L, 2);
		float time = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.moveLocalZ(gameObject, to, time);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int rotate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// RectTransform and LTRect targets take a single number at index 2; a GameObject target
		// takes a table instead, read as a Vector3.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.RectTransform), typeof(float), typeof(float)))
		{
			UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetLuaObject(L, 1);
			float z = (float)LuaDLL.lua_tonumber(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.rotate(rectTransform, z, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTRect), typeof(float), typeof(float)))
		{
			LTRect ltrect = (LTRect)LuaScriptMgr.GetLuaObject(L, 1);
			float z = (float)LuaDLL.lua_tonumber(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.rotate(ltrect, z, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// A GameObject target is matched only when argument 2 is a table, so rotate(gameObject,
		// 90, 1) with a plain number matches no branch and raises the error.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaTable), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector3 to = LuaScriptMgr.GetVector3(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.rotate(gameObject, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.rotate");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int rotateLocal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The rotation target is converted from a table into a Vector3.
		UnityEngine.Vector3 to = LuaScriptMgr.GetVector3(L, 2);
		float time = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.rotateLocal(gameObject, to, time);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int rotateX(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// The angle and time are narrowed to float; rotateY and rotateZ below follow the same
		// layout.
		float to = (float)LuaScriptMgr.GetNumber(L, 2);
		float time = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.rotateX(gameObject, to, time);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int rotateY(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float to = (float)LuaScriptMgr.GetNumber(L, 2);
		float time = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.rotateY(gameObject, to, time);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int rotateZ(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float to = (float)LuaScriptMgr.GetNumber(L, 2);
		float time = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.rotateZ(gameObject, to, time);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int rotateAround(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Four arguments: target, a table read as Vector3, an angle in degrees and a time.
		// RectTransform is tested before GameObject.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.RectTransform), typeof(LuaTable), typeof(float), typeof(float)))
		{
			UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetLuaObject(L, 1);
			// The table at index 2 becomes the Vector3 passed as the pos argument of rotateAround.
			UnityEngine.Vector3 pos = LuaScriptMgr.GetVector3(L, 2);
			float degrees = (float)LuaDLL.lua_tonumber(L, 3);
			float time = (float)LuaDLL.lua_tonumber(L, 4);
			LTDescr o = LeanTween.rotateAround(rectTransform, pos, degrees, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaTable), typeof(float), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector3 pos = LuaScriptMgr.GetVector3(L, 2);
			float degrees = (float)LuaDLL.lua_tonumber(L, 3);
			float time = (float)LuaDLL.lua_tonumber(L, 4);
			LTDescr o = LeanTween.rotateAround(gameObject, pos, degrees, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.rotateAround");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int rotateAroundLocal(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Same four-argument layout and dispatch order as rotateAround.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.RectTransform), typeof(LuaTable), typeof(float), typeof(float)))
		{
			UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetLuaObject(L, 1);
			// Here the Vector3 from the table is passed as the axis argument of rotateAroundLocal.
			UnityEngine.Vector3 axis = LuaScriptMgr.GetVector3(L, 2);
			float degrees = (float)LuaDLL.lua_tonumber(L, 3);
			float time = (float)LuaDLL.lua_tonumber(L, 4);
			LTDescr o = LeanTween.rotateAroundLocal(rectTransform, axis, degrees, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaTable), typeof(float), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector3 axis = LuaScriptMgr.GetVector3(L, 2);
			float degrees = (float)LuaDLL.lua_tonumber(L, 3);
			float time = (float)LuaDLL.lua_tonumber(L, 4);
			LTDescr o = LeanTween.rotateAroundLocal(gameObject, axis, degrees, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.rotateAroundLocal");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int scale(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Three targets are tried in order: RectTransform and GameObject read the table as a
		// Vector3, while LTRect reads it as a Vector2.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.RectTransform), typeof(LuaTable), typeof(float)))
		{
			UnityEngine.RectTransform rectTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector3 to = LuaScriptMgr.GetVector3(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.scale(rectTransform, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Reached only if argument 1 is not a RectTransform.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTRect), typeof(LuaTable), typeof(float)))
		{
			LTRect ltrect = (LTRect)LuaScriptMgr.GetLuaObject(L, 1);
			// The LTRect overload scales in two dimensions, so the table's z is not read.
			UnityEngine.Vector2 to = LuaScriptMgr.GetVector2(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.scale(ltrect, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(LuaTable), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector3 to = LuaScriptMgr.GetVector3(L, 2);
			float time = (float)LuaDLL.lua_tonumber(L, 3);
			LTDescr o = LeanTween.scale(gameObject, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.scale");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int scaleX(IntPtr L)
	{
		// Fixed form: GameObject, target scale for one axis and time. scaleY and scaleZ below
		// share this layout.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float to = (float)LuaScriptMgr.GetNumber(L, 2);
		float time = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.scaleX(gameObject, to, time);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int scaleY(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float to = (float)LuaScriptMgr.GetNumber(L, 2);
		float time = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.scaleY(gameObject, to, time);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int scaleZ(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		float to = (float)LuaScriptMgr.GetNumber(L, 2);
		float time = (float)LuaScriptMgr.GetNumber(L, 3);
		LTDescr o = LeanTween.scaleZ(gameObject, to, time);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Four-argument forms tween between two values with no callback. Five-argument forms put a
	/// callback at index 2. The from/to tables' fields select how they are read: with z as Vector3,
	/// with a as Color, else as Vector2. Among the numeric forms, Action&lt;float, object&gt; is tested
	/// before Action&lt;float&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int value(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Four-argument forms are tested in the order Vector3, Color, number, Vector2, so this
		// branch takes precedence whenever both tables pass the Vector3 check.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(UnityEngine.Vector3), typeof(UnityEngine.Vector3), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector3 from = LuaScriptMgr.GetVector3(L, 2);
			UnityEngine.Vector3 to = LuaScriptMgr.GetVector3(L, 3);
			float time = (float)LuaDLL.lua_tonumber(L, 4);
			LTDescr o = LeanTween.value(gameObject, from, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// The Color branch is reached only if the Vector3 check failed; both tables are then
		// converted with GetColor.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(UnityEngine.Color), typeof(UnityEngine.Color), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Color from = LuaScriptMgr.GetColor(L, 2);
			UnityEngine.Color to = LuaScriptMgr.GetColor(L, 3);
			float time = (float)LuaDLL.lua_tonumber(L, 4);
			LTDescr o = LeanTween.value(gameObject, from, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Plain numbers at indices 2 and 3 select the float overload.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(float), typeof(float), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			float from = (float)LuaDLL.lua_tonumber(L, 2);
			float to = (float)LuaDLL.lua_tonumber(L, 3);
			float time = (float)LuaDLL.lua_tonumber(L, 4);
			LTDescr o = LeanTween.value(gameObject, from, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Vector2 is the last four-argument form; if it fails too, the five-argument branches are
		// skipped because the count is wrong, and the call ends in the error.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(UnityEngine.Vector2), typeof(UnityEngine.Vector2), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector2 from = LuaScriptMgr.GetVector2(L, 2);
			UnityEngine.Vector2 to = LuaScriptMgr.GetVector2(L, 3);
			float time = (float)LuaDLL.lua_tonumber(L, 4);
			LTDescr o = LeanTween.value(gameObject, from, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Five-argument forms put the callback at index 2 and shift from, to and time to indices 3
		// to 5.
		if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(Action<UnityEngine.Vector3>), typeof(UnityEngine.Vector3), typeof(UnityEngine.Vector3), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			Action<UnityEngine.Vector3> action = (Action<UnityEngine.Vector3>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<UnityEngine.Vector3>));
			UnityEngine.Vector3 from = LuaScriptMgr.GetVector3(L, 3);
			UnityEngine.Vector3 to = LuaScriptMgr.GetVector3(L, 4);
			float time = (float)LuaDLL.lua_tonumber(L, 5);
			LTDescr o = LeanTween.value(gameObject, action, from, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Tested before Action<float>, so a callback that passes both checks is bound as
		// Action<float, object>.
		if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(Action<float, object>), typeof(float), typeof(float), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			Action<float, object> action = (Action<float, object>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<float, object>));
			float from = (float)LuaDLL.lua_tonumber(L, 3);
			float to = (float)LuaDLL.lua_tonumber(L, 4);
			float time = (float)LuaDLL.lua_tonumber(L, 5);
			LTDescr o = LeanTween.value(gameObject, action, from, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(Action<UnityEngine.Vector2>), typeof(UnityEngine.Vector2), typeof(UnityEngine.Vector2), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			Action<UnityEngine.Vector2> action = (Action<UnityEngine.Vector2>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<UnityEngine.Vector2>));
			UnityEngine.Vector2 from = LuaScriptMgr.GetVector2(L, 3);
			UnityEngine.Vector2 to = LuaScriptMgr.GetVector2(L, 4);
			float time = (float)LuaDLL.lua_tonumber(L, 5);
			LTDescr o = LeanTween.value(gameObject, action, from, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Reached only if the Action<float, object> check failed on the same argument list.
		if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(Action<float>), typeof(float), typeof(float), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			Action<float> action = (Action<float>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<float>));
			float from = (float)LuaDLL.lua_tonumber(L, 3);
			float to = (float)LuaDLL.lua_tonumber(L, 4);
			float time = (float)LuaDLL.lua_tonumber(L, 5);
			LTDescr o = LeanTween.value(gameObject, action, from, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Last form; a callback or value type that matches none of the branches reaches the error.
		if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(Action<UnityEngine.Color>), typeof(UnityEngine.Color), typeof(UnityEngine.Color), typeof(float)))
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			Action<UnityEngine.Color> action = (Action<UnityEngine.Color>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<UnityEngine.Color>));
			UnityEngine.Color from = LuaScriptMgr.GetColor(L, 3);
			UnityEngine.Color to = LuaScriptMgr.GetColor(L, 4);
			float time = (float)LuaDLL.lua_tonumber(L, 5);
			LTDescr o = LeanTween.value(gameObject, action, from, to, time);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.value");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int delayedSound(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Count alone picks the overload: three arguments mean (clip, position, volume), four put
		// a GameObject first.
		if (count == 3)
		{
			UnityEngine.AudioClip clip = (UnityEngine.AudioClip)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.AudioClip));
			UnityEngine.Vector3 pos = LuaScriptMgr.GetVector3(L, 2);
			float volume = (float)LuaScriptMgr.GetNumber(L, 3);
			LTDescr o = LeanTween.delayedSound(clip, pos, volume);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// In the four-argument form every value moves one slot right, so the clip is read at index
		// 2.
		if (count == 4)
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.AudioClip audio = (UnityEngine.AudioClip)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.AudioClip));
			UnityEngine.Vector3 pos = LuaScriptMgr.GetVector3(L, 3);
			float volume = (float)LuaScriptMgr.GetNumber(L, 4);
			LTDescr o = LeanTween.delayedSound(gameObject, audio, pos, volume);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.delayedSound");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int addListener(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// Two arguments register a callback by event id alone; three add a GameObject at index 1.
		if (count == 2)
		{
			int eventId = (int)LuaScriptMgr.GetNumber(L, 1);
			Action<LTEvent> callback = (Action<LTEvent>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<LTEvent>));
			LeanTween.addListener(eventId, callback);
			return 0;
		}
		// The event id is truncated to int; the callback is fetched as Action<LTEvent> at index 3.
		if (count == 3)
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			int eventId = (int)LuaScriptMgr.GetNumber(L, 2);
			Action<LTEvent> callback = (Action<LTEvent>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<LTEvent>));
			LeanTween.addListener(gameObject, eventId, callback);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.addListener");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int removeListener(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		if (count == 2)
		{
			int eventId = (int)LuaScriptMgr.GetNumber(L, 1);
			Action<LTEvent> callback = (Action<LTEvent>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<LTEvent>));
			// Mirrors addListener's layout and pushes the boolean that LeanTween.removeListener
			// returns.
			bool o = LeanTween.removeListener(eventId, callback);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		if (count == 3)
		{
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
			int eventId = (int)LuaScriptMgr.GetNumber(L, 2);
			Action<LTEvent> callback = (Action<LTEvent>)LuaScriptMgr.GetNetObject(L, 3, typeof(Action<LTEvent>));
			// The three-argument form has the same GameObject-first layout as addListener and also
			// pushes the boolean result.
			bool o = LeanTween.removeListener(gameObject, eventId, callback);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.removeListener");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int dispatchEvent(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		if (count == 1)
		{
			// One argument dispatches the event id with no data.
			int eventId = (int)LuaScriptMgr.GetNumber(L, 1);
			LeanTween.dispatchEvent(eventId);
			return 0;
		}
		if (count == 2)
		{
			int eventId = (int)LuaScriptMgr.GetNumber(L, 1);
			// With two arguments the second is fetched as an untyped object with GetVarObject and
			// passed as the event data.
			object data = LuaScriptMgr.GetVarObject(L, 2);
			LeanTween.dispatchEvent(eventId, data);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: LeanTween.dispatchEvent");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		// Backs the __eq entry: both operands are taken from the stack and compared as
		// UnityEngine.Object.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast yields null for any value that is not a UnityEngine.Object, so two such
		// values both become null and compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// UnityEngine.Object overloads ==, so a destroyed object compares equal to null, and the
		// comparison does not rely on reference identity alone.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
