/*
 * Exposes the LTDescr tween descriptor to Lua scripts through the LuaInterface binding layer.
 * Register builds one table of method callbacks and one of field accessors, then hands both to
 * LuaScriptMgr.RegisterLib under the Lua name LTDescr. Each callback receives the raw Lua state
 * pointer and reads its inputs from the Lua stack by position, with the descriptor at index 1. It
 * performs one operation on the CLR object and returns how many values it pushed back. Field
 * getters push one value and field setters push none. Most method wrappers push the LTDescr the
 * underlying call returns, so Lua can keep calling methods on the result. Delegate-typed fields
 * accept either a CLR delegate or a Lua function; a Lua function is wrapped in a C# closure that
 * calls back into Lua whenever the delegate is invoked.
 */
using System;
using LuaInterface;

public class LTDescrWrap
{
	/// <summary>
	/// Kept in a static field so GetClassType can push the same Type object on every call without
	/// evaluating typeof again. No other member of this class reads it.
	/// </summary>
	private static Type classType = typeof(LTDescr);

	/// <summary>
	/// Publishes LTDescr to the Lua state L. The string in each entry is the name Lua code sees,
	/// and it need not equal the C# callback's name: New maps to _CreateLTDescr and __tostring maps
	/// to Lua_ToString. Overloaded C# methods such as setEase, setFrom, setRect or setOnUpdate get
	/// a single entry each, because their callback works out the overload at call time from the
	/// stack contents.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The method table. __tostring is the standard Lua metamethod name that tostring and print
		// consult. It is routed to Lua_ToString, which still produces text when no object is
		// found. ToString is the ordinary method form, called as d:ToString(), and it expects
		// exactly the descriptor on the stack.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("ToString", ToString),
			new LuaMethod("reset", reset),
			new LuaMethod("cleanup", cleanup),
			new LuaMethod("init", init),
			new LuaMethod("setFromColor", setFromColor),
			new LuaMethod("pause", pause),
			new LuaMethod("resume", resume),
			new LuaMethod("setAxis", setAxis),
			new LuaMethod("setDelay", setDelay),
			new LuaMethod("setEase", setEase),
			new LuaMethod("setOvershoot", setOvershoot),
			new LuaMethod("setPeriod", setPeriod),
			new LuaMethod("setTo", setTo),
			new LuaMethod("setFrom", setFrom),
			new LuaMethod("setDiff", setDiff),
			new LuaMethod("setHasInitialized", setHasInitialized),
			new LuaMethod("setId", setId),
			new LuaMethod("setTime", setTime),
			new LuaMethod("setRepeat", setRepeat),
			new LuaMethod("setLoopType", setLoopType),
			new LuaMethod("setUseEstimatedTime", setUseEstimatedTime),
			new LuaMethod("setIgnoreTimeScale", setIgnoreTimeScale),
			new LuaMethod("setUseFrames", setUseFrames),
			new LuaMethod("setUseManualTime", setUseManualTime),
			new LuaMethod("setLoopCount", setLoopCount),
			new LuaMethod("setLoopOnce", setLoopOnce),
			new LuaMethod("setLoopClamp", setLoopClamp),
			new LuaMethod("setLoopPingPong", setLoopPingPong),
			new LuaMethod("setOnComplete", setOnComplete),
			new LuaMethod("setOnCompleteParam", setOnCompleteParam),
			new LuaMethod("setOnUpdate", setOnUpdate),
			new LuaMethod("setOnUpdateRatio", setOnUpdateRatio),
			new LuaMethod("setOnUpdateObject", setOnUpdateObject),
			new LuaMethod("setOnUpdateVector2", setOnUpdateVector2),
			new LuaMethod("setOnUpdateVector3", setOnUpdateVector3),
			new LuaMethod("setOnUpdateColor", setOnUpdateColor),
			new LuaMethod("setOnUpdateParam", setOnUpdateParam),
			new LuaMethod("setOrientToPath", setOrientToPath),
			new LuaMethod("setOrientToPath2d", setOrientToPath2d),
			new LuaMethod("setRect", setRect),
			new LuaMethod("setPath", setPath),
			new LuaMethod("setPoint", setPoint),
			new LuaMethod("setDestroyOnComplete", setDestroyOnComplete),
			new LuaMethod("setAudio", setAudio),
			new LuaMethod("setOnCompleteOnRepeat", setOnCompleteOnRepeat),
			new LuaMethod("setOnCompleteOnStart", setOnCompleteOnStart),
			new LuaMethod("setSprites", setSprites),
			new LuaMethod("setFrameRate", setFrameRate),
			new LuaMethod("setOnStart", setOnStart),
			new LuaMethod("New", _CreateLTDescr),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
		};

		// The field table: each entry pairs a Lua-visible name with a getter and a setter
		// callback. uniqueId and id receive null where a setter would go, so this class gives Lua
		// no way to assign them. The key hasInitiliazed is spelled exactly as the C# field it
		// reads. Scripts must use that spelling even though the chainable method is named
		// setHasInitialized.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("toggle", get_toggle, set_toggle),
			new LuaField("useEstimatedTime", get_useEstimatedTime, set_useEstimatedTime),
			new LuaField("useFrames", get_useFrames, set_useFrames),
			new LuaField("useManualTime", get_useManualTime, set_useManualTime),
			new LuaField("hasInitiliazed", get_hasInitiliazed, set_hasInitiliazed),
			new LuaField("hasPhysics", get_hasPhysics, set_hasPhysics),
			new LuaField("onCompleteOnRepeat", get_onCompleteOnRepeat, set_onCompleteOnRepeat),
			new LuaField("onCompleteOnStart", get_onCompleteOnStart, set_onCompleteOnStart),
			new LuaField("passed", get_passed, set_passed),
			new LuaField("delay", get_delay, set_delay),
			new LuaField("time", get_time, set_time),
			new LuaField("lastVal", get_lastVal, set_lastVal),
			new LuaField("loopCount", get_loopCount, set_loopCount),
			new LuaField("counter", get_counter, set_counter),
			new LuaField("direction", get_direction, set_direction),
			new LuaField("directionLast", get_directionLast, set_directionLast),
			new LuaField("overshoot", get_overshoot, set_overshoot),
			new LuaField("period", get_period, set_period),
			new LuaField("destroyOnComplete", get_destroyOnComplete, set_destroyOnComplete),
			new LuaField("trans", get_trans, set_trans),
			new LuaField("ltRect", get_ltRect, set_ltRect),
			new LuaField("from", get_from, set_from),
			new LuaField("to", get_to, set_to),
			new LuaField("diff", get_diff, set_diff),
			new LuaField("point", get_point, set_point),
			new LuaField("axis", get_axis, set_axis),
			new LuaField("origRotation", get_origRotation, set_origRotation),
			new LuaField("path", get_path, set_path),
			new LuaField("spline", get_spline, set_spline),
			new LuaField("type", get_type, set_type),
			new LuaField("tweenType", get_tweenType, set_tweenType),
			new LuaField("animationCurve", get_animationCurve, set_animationCurve),
			new LuaField("loopType", get_loopType, set_loopType),
			new LuaField("hasUpdateCallback", get_hasUpdateCallback, set_hasUpdateCallback),
			new LuaField("onUpdateFloat", get_onUpdateFloat, set_onUpdateFloat),
			new LuaField("onUpdateFloatRatio", get_onUpdateFloatRatio, set_onUpdateFloatRatio),
			new LuaField("onUpdateFloatObject", get_onUpdateFloatObject, set_onUpdateFloatObject),
			new LuaField("onUpdateVector2", get_onUpdateVector2, set_onUpdateVector2),
			new LuaField("onUpdateVector3", get_onUpdateVector3, set_onUpdateVector3),
			new LuaField("onUpdateVector3Object", get_onUpdateVector3Object, set_onUpdateVector3Object),
			new LuaField("onUpdateColor", get_onUpdateColor, set_onUpdateColor),
			new LuaField("onComplete", get_onComplete, set_onComplete),
			new LuaField("onCompleteObject", get_onCompleteObject, set_onCompleteObject),
			new LuaField("onCompleteParam", get_onCompleteParam, set_onCompleteParam),
			new LuaField("onUpdateParam", get_onUpdateParam, set_onUpdateParam),
			new LuaField("onStart", get_onStart, set_onStart),
			new LuaField("rectTransform", get_rectTransform, set_rectTransform),
			new LuaField("uiText", get_uiText, set_uiText),
			new LuaField("uiImage", get_uiImage, set_uiImage),
			new LuaField("sprites", get_sprites, set_sprites),
			new LuaField("uniqueId", get_uniqueId, null),
			new LuaField("id", get_id, null),
		};

		// Hands both tables to the binding layer under the Lua name LTDescr, together with the
		// LTDescr type and typeof(object). Every callback in this class is private and referenced
		// only from these two tables. None of them can be reached from Lua until this call has
		// run.
		LuaScriptMgr.RegisterLib(L, "LTDescr", typeof(LTDescr), methods, fields, typeof(object));
	}

	/// <summary>
	/// Backs LTDescr.New. The MonoPInvokeCallback attribute, present on every callback here, marks
	/// a static method that native Lua code calls through a function pointer; ahead-of-time
	/// compiled Mono and IL2CPP builds need this marking. Only an empty argument list is accepted:
	/// LTDescr.New() yields a fresh descriptor, while LTDescr.New(1) ends in an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLTDescr(IntPtr L)
	{
		// lua_gettop returns the index of the top stack slot. For a freshly called C function,
		// this equals the number of arguments it received.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// Built with the parameterless constructor; nothing else is configured on it here.
			// Setting up the tween is left to later calls from Lua.
			LTDescr obj = new LTDescr();
			LuaScriptMgr.PushObject(L, obj);
			// The single pushed value is the new descriptor, so the callback reports one result.
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error with this message. The return 0 after it exists so
			// that every C# path through the method returns a value.
			LuaDLL.luaL_error(L, "invalid arguments to method: LTDescr.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Takes nothing from the stack and pushes the cached LTDescr Type, so
		// LTDescr.GetClassType() hands scripts the CLR type object as one result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	/// <summary>
	/// Getter for toggle, and the template that every field getter below follows. It looks up the
	/// CLR object behind stack index 1 and fails with a message naming the field if there is none.
	/// Otherwise it pushes the field's current value and reports one result. Only the field name,
	/// the messages and the push call differ from getter to getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_toggle(IntPtr L)
	{
		// Index 1 holds the value being indexed, that is d in an expression such as d.toggle. A
		// null result is treated below as a failed lookup.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A direct cast: null stays null and is handled below. A non-null object of some other
		// type would throw InvalidCastException here instead of reaching the null check.
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			// The Lua type of slot 1 only chooses the wording of the error. A Lua table gets
			// "unknown member name"; any other type, nil included, gets "attempt to index ... on a
			// nil value".
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name toggle");
			else
				LuaDLL.luaL_error(L, "attempt to index toggle on a nil value");
		}

		// Push is overloaded, and the compiler picks the overload from the field's static type:
		// the bool one here, and the same for the other flag getters that follow.
		LuaScriptMgr.Push(L, obj.toggle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useEstimatedTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name useEstimatedTime");
			else
				LuaDLL.luaL_error(L, "attempt to index useEstimatedTime on a nil value");
		}

		// Same lookup and push as toggle, for the useEstimatedTime flag.
		LuaScriptMgr.Push(L, obj.useEstimatedTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useFrames(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name useFrames");
			else
				LuaDLL.luaL_error(L, "attempt to index useFrames on a nil value");
		}

		LuaScriptMgr.Push(L, obj.useFrames);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useManualTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name useManualTime");
			else
				LuaDLL.luaL_error(L, "attempt to index useManualTime on a nil value");
		}

		LuaScriptMgr.Push(L, obj.useManualTime);
		return 1;
	}

	/// <summary>
	/// Reached only through the key hasInitiliazed, spelled exactly as it is registered in the
	/// field table above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hasInitiliazed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name hasInitiliazed");
			else
				LuaDLL.luaL_error(L, "attempt to index hasInitiliazed on a nil value");
		}

		LuaScriptMgr.Push(L, obj.hasInitiliazed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hasPhysics(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name hasPhysics");
			else
				LuaDLL.luaL_error(L, "attempt to index hasPhysics on a nil value");
		}

		LuaScriptMgr.Push(L, obj.hasPhysics);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onCompleteOnRepeat(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onCompleteOnRepeat");
			else
				LuaDLL.luaL_error(L, "attempt to index onCompleteOnRepeat on a nil value");
		}

		LuaScriptMgr.Push(L, obj.onCompleteOnRepeat);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onCompleteOnStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onCompleteOnStart");
			else
				LuaDLL.luaL_error(L, "attempt to index onCompleteOnStart on a nil value");
		}

		LuaScriptMgr.Push(L, obj.onCompleteOnStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_passed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name passed");
			else
				LuaDLL.luaL_error(L, "attempt to index passed on a nil value");
		}

		// passed is a float, and Lua numbers are doubles. A stored 0.1f therefore reads back in
		// Lua as 0.100000001490116, not 0.1. The same widening applies to delay, time, lastVal,
		// direction, directionLast, overshoot and period below.
		LuaScriptMgr.Push(L, obj.passed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_delay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name delay");
			else
				LuaDLL.luaL_error(L, "attempt to index delay on a nil value");
		}

		LuaScriptMgr.Push(L, obj.delay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name time");
			else
				LuaDLL.luaL_error(L, "attempt to index time on a nil value");
		}

		LuaScriptMgr.Push(L, obj.time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lastVal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name lastVal");
			else
				LuaDLL.luaL_error(L, "attempt to index lastVal on a nil value");
		}

		LuaScriptMgr.Push(L, obj.lastVal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loopCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name loopCount");
			else
				LuaDLL.luaL_error(L, "attempt to index loopCount on a nil value");
		}

		// loopCount is an int, so Lua always receives a whole number here.
		LuaScriptMgr.Push(L, obj.loopCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_counter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name counter");
			else
				LuaDLL.luaL_error(L, "attempt to index counter on a nil value");
		}

		// counter is a uint, so the value Lua sees always lies between 0 and 4294967295.
		LuaScriptMgr.Push(L, obj.counter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_direction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name direction");
			else
				LuaDLL.luaL_error(L, "attempt to index direction on a nil value");
		}

		LuaScriptMgr.Push(L, obj.direction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_directionLast(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name directionLast");
			else
				LuaDLL.luaL_error(L, "attempt to index directionLast on a nil value");
		}

		LuaScriptMgr.Push(L, obj.directionLast);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_overshoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name overshoot");
			else
				LuaDLL.luaL_error(L, "attempt to index overshoot on a nil value");
		}

		LuaScriptMgr.Push(L, obj.overshoot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_period(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name period");
			else
				LuaDLL.luaL_error(L, "attempt to index period on a nil value");
		}

		LuaScriptMgr.Push(L, obj.period);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_destroyOnComplete(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name destroyOnComplete");
			else
				LuaDLL.luaL_error(L, "attempt to index destroyOnComplete on a nil value");
		}

		LuaScriptMgr.Push(L, obj.destroyOnComplete);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_trans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name trans");
			else
				LuaDLL.luaL_error(L, "attempt to index trans on a nil value");
		}

		// trans is a Unity Transform and goes through the Push overload for that type. A null
		// field is handed to Push as it stands.
		LuaScriptMgr.Push(L, obj.trans);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ltRect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ltRect");
			else
				LuaDLL.luaL_error(L, "attempt to index ltRect on a nil value");
		}

		// Uses PushObject rather than Push, the same call used for LTDescr results elsewhere in
		// this file. It is used here for the class-typed LTRect field, and again below for path,
		// spline and animationCurve.
		LuaScriptMgr.PushObject(L, obj.ltRect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_from(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name from");
			else
				LuaDLL.luaL_error(L, "attempt to index from on a nil value");
		}

		// Vector3 is a struct, so Push receives a copy of the field. Changing the components of
		// the Lua-side value cannot alter the descriptor; that takes an assignment such as d.from
		// = v, handled by set_from.
		LuaScriptMgr.Push(L, obj.from);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_to(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name to");
			else
				LuaDLL.luaL_error(L, "attempt to index to on a nil value");
		}

		LuaScriptMgr.Push(L, obj.to);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_diff(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name diff");
			else
				LuaDLL.luaL_error(L, "attempt to index diff on a nil value");
		}

		LuaScriptMgr.Push(L, obj.diff);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_point(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name point");
			else
				LuaDLL.luaL_error(L, "attempt to index point on a nil value");
		}

		LuaScriptMgr.Push(L, obj.point);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_axis(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name axis");
			else
				LuaDLL.luaL_error(L, "attempt to index axis on a nil value");
		}

		// Also a Vector3 passed by value, so the same holds as for from: only assigning d.axis
		// changes the stored axis.
		LuaScriptMgr.Push(L, obj.axis);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_origRotation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name origRotation");
			else
				LuaDLL.luaL_error(L, "attempt to index origRotation on a nil value");
		}

		// Quaternion is a struct as well, so Push receives a copy of the stored rotation.
		LuaScriptMgr.Push(L, obj.origRotation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name path");
			else
				LuaDLL.luaL_error(L, "attempt to index path on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_spline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name spline");
			else
				LuaDLL.luaL_error(L, "attempt to index spline on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.spline);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name type");
			else
				LuaDLL.luaL_error(L, "attempt to index type on a nil value");
		}

		// type is a TweenAction value and goes through the Push overload chosen for it at compile
		// time.
		LuaScriptMgr.Push(L, obj.type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tweenType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name tweenType");
			else
				LuaDLL.luaL_error(L, "attempt to index tweenType on a nil value");
		}

		LuaScriptMgr.Push(L, obj.tweenType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_animationCurve(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name animationCurve");
			else
				LuaDLL.luaL_error(L, "attempt to index animationCurve on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.animationCurve);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loopType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name loopType");
			else
				LuaDLL.luaL_error(L, "attempt to index loopType on a nil value");
		}

		// loopType has the same LeanTweenType type as tweenType, so both getters use the same Push
		// overload.
		LuaScriptMgr.Push(L, obj.loopType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hasUpdateCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name hasUpdateCallback");
			else
				LuaDLL.luaL_error(L, "attempt to index hasUpdateCallback on a nil value");
		}

		LuaScriptMgr.Push(L, obj.hasUpdateCallback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onUpdateFloat(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateFloat");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateFloat on a nil value");
		}

		// When this field was set from a Lua function, the value pushed is the C# closure built in
		// set_onUpdateFloat, not the original Lua function. The same applies to every
		// delegate-typed getter that follows.
		LuaScriptMgr.Push(L, obj.onUpdateFloat);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onUpdateFloatRatio(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateFloatRatio");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateFloatRatio on a nil value");
		}

		LuaScriptMgr.Push(L, obj.onUpdateFloatRatio);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onUpdateFloatObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateFloatObject");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateFloatObject on a nil value");
		}

		LuaScriptMgr.Push(L, obj.onUpdateFloatObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onUpdateVector2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateVector2");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateVector2 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.onUpdateVector2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onUpdateVector3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateVector3");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateVector3 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.onUpdateVector3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onUpdateVector3Object(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateVector3Object");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateVector3Object on a nil value");
		}

		LuaScriptMgr.Push(L, obj.onUpdateVector3Object);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onUpdateColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateColor");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateColor on a nil value");
		}

		LuaScriptMgr.Push(L, obj.onUpdateColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onComplete(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onComplete");
			else
				LuaDLL.luaL_error(L, "attempt to index onComplete on a nil value");
		}

		LuaScriptMgr.Push(L, obj.onComplete);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onCompleteObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onCompleteObject");
			else
				LuaDLL.luaL_error(L, "attempt to index onCompleteObject on a nil value");
		}

		LuaScriptMgr.Push(L, obj.onCompleteObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onCompleteParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onCompleteParam");
			else
				LuaDLL.luaL_error(L, "attempt to index onCompleteParam on a nil value");
		}

		// onCompleteParam is typed object, so PushVarObject is used. The Lua representation is
		// chosen from the runtime type of whatever value is stored, whereas Push's overload is
		// fixed when the code is compiled.
		LuaScriptMgr.PushVarObject(L, obj.onCompleteParam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onUpdateParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateParam");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateParam on a nil value");
		}

		// Same as onCompleteParam: an object-typed field, pushed through PushVarObject.
		LuaScriptMgr.PushVarObject(L, obj.onUpdateParam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onStart");
			else
				LuaDLL.luaL_error(L, "attempt to index onStart on a nil value");
		}

		LuaScriptMgr.Push(L, obj.onStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rectTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name rectTransform");
			else
				LuaDLL.luaL_error(L, "attempt to index rectTransform on a nil value");
		}

		LuaScriptMgr.Push(L, obj.rectTransform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uiText(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name uiText");
			else
				LuaDLL.luaL_error(L, "attempt to index uiText on a nil value");
		}

		LuaScriptMgr.Push(L, obj.uiText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uiImage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name uiImage");
			else
				LuaDLL.luaL_error(L, "attempt to index uiImage on a nil value");
		}

		LuaScriptMgr.Push(L, obj.uiImage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sprites(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name sprites");
			else
				LuaDLL.luaL_error(L, "attempt to index sprites on a nil value");
		}

		// sprites is a Sprite array, so it goes through PushArray rather than Push or PushObject.
		LuaScriptMgr.PushArray(L, obj.sprites);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uniqueId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name uniqueId");
			else
				LuaDLL.luaL_error(L, "attempt to index uniqueId on a nil value");
		}

		// uniqueId has a getter but no setter in the field table, so from Lua it can only be read.
		LuaScriptMgr.Push(L, obj.uniqueId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name id");
			else
				LuaDLL.luaL_error(L, "attempt to index id on a nil value");
		}

		// id is likewise read-only from Lua. Scripts change it only through the setId method,
		// which takes a uint.
		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	/// <summary>
	/// Setter for toggle, and the template for every field setter below. The failure checks mirror
	/// the getter's. The new value is read from stack index 3, the value position in a Lua (table,
	/// key, value) assignment call such as d.toggle = true. Nothing is pushed, so the setter
	/// returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_toggle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name toggle");
			else
				LuaDLL.luaL_error(L, "attempt to index toggle on a nil value");
		}

		// GetBoolean converts slot 3 into the flag. The same call is used by every bool field
		// setter below.
		obj.toggle = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_useEstimatedTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name useEstimatedTime");
			else
				LuaDLL.luaL_error(L, "attempt to index useEstimatedTime on a nil value");
		}

		obj.useEstimatedTime = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_useFrames(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name useFrames");
			else
				LuaDLL.luaL_error(L, "attempt to index useFrames on a nil value");
		}

		obj.useFrames = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_useManualTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name useManualTime");
			else
				LuaDLL.luaL_error(L, "attempt to index useManualTime on a nil value");
		}

		obj.useManualTime = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hasInitiliazed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name hasInitiliazed");
			else
				LuaDLL.luaL_error(L, "attempt to index hasInitiliazed on a nil value");
		}

		obj.hasInitiliazed = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hasPhysics(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name hasPhysics");
			else
				LuaDLL.luaL_error(L, "attempt to index hasPhysics on a nil value");
		}

		obj.hasPhysics = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onCompleteOnRepeat(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onCompleteOnRepeat");
			else
				LuaDLL.luaL_error(L, "attempt to index onCompleteOnRepeat on a nil value");
		}

		obj.onCompleteOnRepeat = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onCompleteOnStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onCompleteOnStart");
			else
				LuaDLL.luaL_error(L, "attempt to index onCompleteOnStart on a nil value");
		}

		obj.onCompleteOnStart = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_passed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name passed");
			else
				LuaDLL.luaL_error(L, "attempt to index passed on a nil value");
		}

		// GetNumber yields a double, which is narrowed to float. Assigning 1/3 stores 0.33333334,
		// and a following read returns 0.3333333432674408.
		obj.passed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_delay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name delay");
			else
				LuaDLL.luaL_error(L, "attempt to index delay on a nil value");
		}

		// Narrowed to float exactly as in set_passed; a whole number of seconds such as 2 survives
		// unchanged.
		obj.delay = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_time(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name time");
			else
				LuaDLL.luaL_error(L, "attempt to index time on a nil value");
		}

		obj.time = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lastVal(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name lastVal");
			else
				LuaDLL.luaL_error(L, "attempt to index lastVal on a nil value");
		}

		obj.lastVal = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_loopCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name loopCount");
			else
				LuaDLL.luaL_error(L, "attempt to index loopCount on a nil value");
		}

		// The cast to int drops the fraction toward zero: 2.9 stores 2, and -2.9 stores -2.
		obj.loopCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_counter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name counter");
			else
				LuaDLL.luaL_error(L, "attempt to index counter on a nil value");
		}

		// The cast to uint also drops the fraction, so 3.7 stores 3. The field's type cannot hold
		// anything below zero.
		obj.counter = (uint)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_direction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name direction");
			else
				LuaDLL.luaL_error(L, "attempt to index direction on a nil value");
		}

		obj.direction = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_directionLast(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name directionLast");
			else
				LuaDLL.luaL_error(L, "attempt to index directionLast on a nil value");
		}

		obj.directionLast = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_overshoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name overshoot");
			else
				LuaDLL.luaL_error(L, "attempt to index overshoot on a nil value");
		}

		obj.overshoot = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_period(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name period");
			else
				LuaDLL.luaL_error(L, "attempt to index period on a nil value");
		}

		obj.period = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_destroyOnComplete(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name destroyOnComplete");
			else
				LuaDLL.luaL_error(L, "attempt to index destroyOnComplete on a nil value");
		}

		obj.destroyOnComplete = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_trans(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name trans");
			else
				LuaDLL.luaL_error(L, "attempt to index trans on a nil value");
		}

		// GetUnityObject is given the expected type, and the result is cast to Transform. A value
		// of another type surfaces here, before the assignment.
		obj.trans = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ltRect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ltRect");
			else
				LuaDLL.luaL_error(L, "attempt to index ltRect on a nil value");
		}

		// GetNetObject receives the target type, and the result is cast to LTRect. The same
		// pattern is used below for path, spline, type, tweenType, loopType and animationCurve.
		obj.ltRect = (LTRect)LuaScriptMgr.GetNetObject(L, 3, typeof(LTRect));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_from(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name from");
			else
				LuaDLL.luaL_error(L, "attempt to index from on a nil value");
		}

		// GetVector3 builds a Vector3 from slot 3, and the struct is stored by value. Later
		// changes to the Lua value do not reach the descriptor.
		obj.from = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_to(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name to");
			else
				LuaDLL.luaL_error(L, "attempt to index to on a nil value");
		}

		obj.to = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_diff(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name diff");
			else
				LuaDLL.luaL_error(L, "attempt to index diff on a nil value");
		}

		obj.diff = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_point(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name point");
			else
				LuaDLL.luaL_error(L, "attempt to index point on a nil value");
		}

		obj.point = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_axis(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name axis");
			else
				LuaDLL.luaL_error(L, "attempt to index axis on a nil value");
		}

		obj.axis = LuaScriptMgr.GetVector3(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_origRotation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name origRotation");
			else
				LuaDLL.luaL_error(L, "attempt to index origRotation on a nil value");
		}

		// GetQuaternion builds the rotation from slot 3; like the vectors, it is stored by value.
		obj.origRotation = LuaScriptMgr.GetQuaternion(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_path(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name path");
			else
				LuaDLL.luaL_error(L, "attempt to index path on a nil value");
		}

		obj.path = (LTBezierPath)LuaScriptMgr.GetNetObject(L, 3, typeof(LTBezierPath));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_spline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name spline");
			else
				LuaDLL.luaL_error(L, "attempt to index spline on a nil value");
		}

		obj.spline = (LTSpline)LuaScriptMgr.GetNetObject(L, 3, typeof(LTSpline));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name type");
			else
				LuaDLL.luaL_error(L, "attempt to index type on a nil value");
		}

		// The object from slot 3 is unboxed to TweenAction, so the Lua value must carry a boxed
		// TweenAction for the cast to succeed.
		obj.type = (TweenAction)LuaScriptMgr.GetNetObject(L, 3, typeof(TweenAction));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tweenType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name tweenType");
			else
				LuaDLL.luaL_error(L, "attempt to index tweenType on a nil value");
		}

		obj.tweenType = (LeanTweenType)LuaScriptMgr.GetNetObject(L, 3, typeof(LeanTweenType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_animationCurve(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name animationCurve");
			else
				LuaDLL.luaL_error(L, "attempt to index animationCurve on a nil value");
		}

		obj.animationCurve = (UnityEngine.AnimationCurve)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.AnimationCurve));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_loopType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name loopType");
			else
				LuaDLL.luaL_error(L, "attempt to index loopType on a nil value");
		}

		// Uses the LeanTweenType enum, the same type as tweenType, through the same unboxing cast.
		obj.loopType = (LeanTweenType)LuaScriptMgr.GetNetObject(L, 3, typeof(LeanTweenType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hasUpdateCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name hasUpdateCallback");
			else
				LuaDLL.luaL_error(L, "attempt to index hasUpdateCallback on a nil value");
		}

		// Only the flag is assigned. None of the onUpdate delegate fields is touched by this
		// setter.
		obj.hasUpdateCallback = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onUpdateFloat(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateFloat");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateFloat on a nil value");
		}

        // Template for the delegate-typed setters. The Lua type of the assigned value decides how
        // it becomes a delegate. A Lua function is wrapped in a new C# closure; anything else must
        // already be a CLR delegate of the field's type.
        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            // Not a Lua function: GetNetObject reads slot 3 as a CLR object of type Action<float>,
            // and the result is cast and stored.
            obj.onUpdateFloat = (System.Action<float>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<float>));
        }
        else
        {
            // ToLuaFunction gives a C# handle on the Lua function at slot 3. The closure below
            // keeps that handle for later calls.
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            // The closure captures func and the state pointer L from this setter call. It pushes
            // its argument onto that state each time the delegate is invoked. Assigning again
            // replaces the stored closure.
            obj.onUpdateFloat = new System.Action<float>((param0)=>
            {
                // BeginPCall returns a stack marker, and the same marker is passed to PCall and
                // EndPCall, so all three work relative to where this call began.
                int top = func.BeginPCall();
                // The single float argument is pushed after BeginPCall, so it becomes the Lua
                // function's first parameter.
                LuaScriptMgr.Push(L, param0);
                // The second argument is the count of values pushed since BeginPCall: one here,
                // and two in the two-parameter wrappers below.
                func.PCall(top, 1);
                // Every wrapper in this file pairs BeginPCall, PCall and EndPCall in this order
                // with the same marker. The zero-argument callbacks are the exception and use
                // func.Call instead.
                func.EndPCall(top);
            }
            );
        }

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onUpdateFloatRatio(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateFloatRatio");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateFloatRatio on a nil value");
		}

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            // Same non-function path, for a two-float delegate.
            obj.onUpdateFloatRatio = (System.Action<float, float>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<float, float>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.onUpdateFloatRatio = new System.Action<float, float>((param0, param1)=>
            {
                // Both floats are pushed in parameter order, so the Lua function receives them as
                // its first and second arguments.
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                LuaScriptMgr.Push(L, param1);
                // Two values were pushed after BeginPCall, hence 2.
                func.PCall(top, 2);
                func.EndPCall(top);
            }
            );
        }

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onUpdateFloatObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateFloatObject");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateFloatObject on a nil value");
		}

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            // Same non-function path, for a (float, object) delegate.
            obj.onUpdateFloatObject = (System.Action<float, object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<float, object>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.onUpdateFloatObject = new System.Action<float, object>((param0, param1)=>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                // The object parameter goes through PushVarObject, so its Lua form follows the
                // runtime type of whatever the caller passes.
                LuaScriptMgr.PushVarObject(L, param1);
                // One float plus one object gives an argument count of 2.
                func.PCall(top, 2);
                func.EndPCall(top);
            }
            );
        }

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onUpdateVector2(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateVector2");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateVector2 on a nil value");
		}

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            // Same two-way handling as onUpdateFloat, with a Vector2 callback parameter.
            obj.onUpdateVector2 = (System.Action<UnityEngine.Vector2>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.Vector2>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.onUpdateVector2 = new System.Action<UnityEngine.Vector2>((param0)=>
            {
                int top = func.BeginPCall();
                // The Vector2 is pushed through Push's Vector2 overload as the Lua function's only
                // argument.
                LuaScriptMgr.Push(L, param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            }
            );
        }

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onUpdateVector3(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateVector3");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateVector3 on a nil value");
		}

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            // Same two-way handling, with a Vector3 parameter.
            obj.onUpdateVector3 = (System.Action<UnityEngine.Vector3>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.Vector3>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.onUpdateVector3 = new System.Action<UnityEngine.Vector3>((param0)=>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            }
            );
        }

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onUpdateVector3Object(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateVector3Object");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateVector3Object on a nil value");
		}

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            // Same two-way handling, with a Vector3 followed by an object parameter.
            obj.onUpdateVector3Object = (System.Action<UnityEngine.Vector3, object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.Vector3, object>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.onUpdateVector3Object = new System.Action<UnityEngine.Vector3, object>((param0, param1)=>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                // As in the float-object wrapper, the object parameter is pushed with
                // PushVarObject.
                LuaScriptMgr.PushVarObject(L, param1);
                func.PCall(top, 2);
                func.EndPCall(top);
            }
            );
        }

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onUpdateColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateColor");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateColor on a nil value");
		}

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            // Same two-way handling, with a Color parameter.
            obj.onUpdateColor = (System.Action<UnityEngine.Color>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<UnityEngine.Color>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.onUpdateColor = new System.Action<UnityEngine.Color>((param0)=>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            }
            );
        }

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onComplete(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onComplete");
			else
				LuaDLL.luaL_error(L, "attempt to index onComplete on a nil value");
		}

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            // Not a Lua function: slot 3 is read as a parameterless Action.
            obj.onComplete = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.onComplete = new System.Action(()=>
            {
                // The callback takes no parameters, so LuaFunction.Call is used directly instead
                // of the BeginPCall, PCall and EndPCall sequence.
                func.Call();
            }
            );
        }

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onCompleteObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onCompleteObject");
			else
				LuaDLL.luaL_error(L, "attempt to index onCompleteObject on a nil value");
		}

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            // Not a Lua function: slot 3 is read as an Action<object>.
            obj.onCompleteObject = (System.Action<object>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<object>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.onCompleteObject = new System.Action<object>((param0)=>
            {
                int top = func.BeginPCall();
                // The single object argument goes through PushVarObject before the call, with an
                // argument count of 1.
                LuaScriptMgr.PushVarObject(L, param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            }
            );
        }

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onCompleteParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onCompleteParam");
			else
				LuaDLL.luaL_error(L, "attempt to index onCompleteParam on a nil value");
		}

		// GetVarObject stores any Lua value, converted to object. Nothing here ties it to
		// onComplete or onCompleteObject.
		obj.onCompleteParam = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onUpdateParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdateParam");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdateParam on a nil value");
		}

		// Same loosely typed read as onCompleteParam.
		obj.onUpdateParam = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onStart");
			else
				LuaDLL.luaL_error(L, "attempt to index onStart on a nil value");
		}

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            obj.onStart = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            // A Lua function becomes a parameterless Action that calls it with no arguments, the
            // same wrapping used for onComplete.
            obj.onStart = new System.Action(()=>
            {
                func.Call();
            }
            );
        }

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rectTransform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name rectTransform");
			else
				LuaDLL.luaL_error(L, "attempt to index rectTransform on a nil value");
		}

		// GetUnityObject is given the RectTransform type, and the result is cast to it.
		obj.rectTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.RectTransform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uiText(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name uiText");
			else
				LuaDLL.luaL_error(L, "attempt to index uiText on a nil value");
		}

		// Same pattern for a UI Text component.
		obj.uiText = (UnityEngine.UI.Text)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.UI.Text));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uiImage(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name uiImage");
			else
				LuaDLL.luaL_error(L, "attempt to index uiImage on a nil value");
		}

		// Same pattern for a UI Image component.
		obj.uiImage = (UnityEngine.UI.Image)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.UI.Image));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sprites(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LTDescr obj = (LTDescr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name sprites");
			else
				LuaDLL.luaL_error(L, "attempt to index sprites on a nil value");
		}

		// GetArrayObject converts slot 3 into a Sprite array, which replaces the stored array as a
		// whole.
		obj.sprites = LuaScriptMgr.GetArrayObject<UnityEngine.Sprite>(L, 3);
		return 0;
	}

	/// <summary>
	/// The __tostring metamethod. Unlike the field callbacks, it does not raise an error when slot
	/// 1 yields no CLR object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			// Uses LTDescr's own ToString, so the text matches the ToString method wrapper below.
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			// Pushed when slot 1 yields no CLR object. In that case the metamethod still returns
			// text rather than an error.
			LuaScriptMgr.Push(L, "Table: LTDescr");
		}
		return 1;
	}

	/// <summary>
	/// Method form, called as d:ToString(). CheckArgsCount receives 1 because the descriptor at
	/// index 1 counts as an argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches the receiver from index 1; the string names the type expected
		// there.
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// reset takes only the receiver. It pushes nothing and returns 0, so calls cannot be chained
	/// after it. The same is true of cleanup and init below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		obj.reset();
		return 0;
	}

	/// <summary>
	/// Same shape as reset: receiver only, no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int cleanup(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		obj.cleanup();
		return 0;
	}

	/// <summary>
	/// Same shape as reset: receiver only, no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		obj.init();
		return 0;
	}

	/// <summary>
	/// Called as d:setFromColor(c): CheckArgsCount(L, 2) counts the receiver plus the color, and
	/// GetColor reads the color from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setFromColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		LTDescr o = obj.setFromColor(arg0);
		// The LTDescr returned by the call is pushed as the single result. Lua can therefore keep
		// calling methods on it, as in d:setDelay(0.5):setLoopPingPong(). Every wrapper below that
		// returns 1 ends this way.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// No argument besides the receiver; the returned LTDescr is pushed for chaining.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int pause(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		LTDescr o = obj.pause();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as pause.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int resume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		LTDescr o = obj.resume();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// GetVector3 builds the axis from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setAxis(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		LTDescr o = obj.setAxis(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// GetNumber's double is narrowed to float: setDelay(0.5) passes exactly 0.5, and setDelay(0.1)
	/// passes 0.1f.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setDelay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		LTDescr o = obj.setDelay(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Two C# overloads share the name setEase. With exactly one argument after the receiver, the
	/// branches are tried in order, and the first one whose CheckTypes accepts the stack runs. An
	/// AnimationCurve selects the first branch and a LeanTweenType the second. Any other count or
	/// type falls through to the error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setEase(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(UnityEngine.AnimationCurve)))
		{
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			// CheckTypes has accepted slot 2 as an AnimationCurve, so the value is taken with
			// GetLuaObject and cast directly.
			UnityEngine.AnimationCurve arg0 = (UnityEngine.AnimationCurve)LuaScriptMgr.GetLuaObject(L, 2);
			LTDescr o = obj.setEase(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(LeanTweenType)))
		{
			// Reached only when slot 2 did not pass as an AnimationCurve but did pass as a
			// LeanTweenType.
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			// An unboxing cast: the object in slot 2 must be a boxed LeanTweenType for it to
			// succeed.
			LeanTweenType arg0 = (LeanTweenType)LuaScriptMgr.GetLuaObject(L, 2);
			LTDescr o = obj.setEase(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		// Also reached when the argument count is not 2, for example d:setEase() with no easing
		// argument.
		LuaDLL.luaL_error(L, "invalid arguments to method: LTDescr.setEase");
		return 0;
	}

	/// <summary>
	/// Single float argument, narrowed from GetNumber's double.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOvershoot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		LTDescr o = obj.setOvershoot(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as setOvershoot.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setPeriod(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		LTDescr o = obj.setPeriod(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// GetVector3 builds the target vector from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setTo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		LTDescr o = obj.setTo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Two overloads: a float or a Vector3. The float branch is tested first, and the Vector3
	/// branch requires slot 2 to pass as a LuaTable. Any other combination ends in the error below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setFrom(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(float)))
		{
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			// Reads slot 2 with the raw lua_tonumber call rather than GetNumber, and then narrows
			// it to float.
			float arg0 = (float)LuaDLL.lua_tonumber(L, 2);
			LTDescr o = obj.setFrom(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(LuaTable)))
		{
			// Reached when slot 2 passed as a LuaTable rather than a float.
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			// GetVector3 builds the vector from the table in slot 2 before the Vector3 overload is
			// called.
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			LTDescr o = obj.setFrom(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: LTDescr.setFrom");
		return 0;
	}

	/// <summary>
	/// GetVector3 reads slot 2, and the resulting vector is passed to setDiff.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setDiff(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		LTDescr o = obj.setDiff(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The method form of the flag is spelled setHasInitialized, while the field key is
	/// hasInitiliazed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setHasInitialized(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		LTDescr o = obj.setHasInitialized(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The double from slot 2 is cast to uint, dropping the fraction: setId(7.9) passes 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		LTDescr o = obj.setId(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same float narrowing as setDelay.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		LTDescr o = obj.setTime(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Cast to int, dropping the fraction toward zero: setRepeat(2.5) passes 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setRepeat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LTDescr o = obj.setRepeat(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is read with GetNetObject and unboxed to LeanTweenType, so it must hold that enum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setLoopType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		LeanTweenType arg0 = (LeanTweenType)LuaScriptMgr.GetNetObject(L, 2, typeof(LeanTweenType));
		LTDescr o = obj.setLoopType(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// One boolean argument, read from slot 2 with GetBoolean. setIgnoreTimeScale, setUseFrames and
	/// setUseManualTime below share this shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setUseEstimatedTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		LTDescr o = obj.setUseEstimatedTime(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setIgnoreTimeScale(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		LTDescr o = obj.setIgnoreTimeScale(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setUseFrames(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		LTDescr o = obj.setUseFrames(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setUseManualTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		LTDescr o = obj.setUseManualTime(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same int truncation as setRepeat: setLoopCount(3.9) passes 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setLoopCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LTDescr o = obj.setLoopCount(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Receiver only; the parameterless overload is the only form this wrapper offers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setLoopOnce(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		LTDescr o = obj.setLoopOnce();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Dispatches on argument count alone. d:setLoopClamp() calls the parameterless overload, and
	/// d:setLoopClamp(3) calls the int overload. Slot 2 is not type-checked, and 3.7 becomes 3
	/// through the int cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setLoopClamp(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			LTDescr o = obj.setLoopClamp();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2)
		{
			// Count 2: the extra value is read as a number and truncated to int.
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			LTDescr o = obj.setLoopClamp(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: LTDescr.setLoopClamp");
		return 0;
	}

	/// <summary>
	/// Same count-based dispatch as setLoopClamp, for ping-pong looping.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setLoopPingPong(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			LTDescr o = obj.setLoopPingPong();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2)
		{
			// Count 2: as in setLoopClamp, the argument is truncated to int before the call.
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			LTDescr o = obj.setLoopPingPong(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: LTDescr.setLoopPingPong");
		return 0;
	}

	/// <summary>
	/// Three call shapes. Two count-2 branches are tested in order, Action&lt;object&gt; before
	/// Action. A count-3 branch then reads a callback plus a parameter without any CheckTypes test.
	/// In that branch, slot 3 is read by GetVarObject, so any Lua value can serve as the parameter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOnComplete(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(System.Action<object>)))
		{
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			// Slot 2 has already passed as an Action<object>; GetNetObject retrieves it with that
			// type.
			System.Action<object> arg0 = (System.Action<object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<object>));
			LTDescr o = obj.setOnComplete(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(System.Action)))
		{
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			System.Action arg0 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
			LTDescr o = obj.setOnComplete(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			// Count 3 is taken without a type test. Slot 2 is still read as an Action<object>, and
			// slot 3 is read as the value handed to the two-argument overload.
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			System.Action<object> arg0 = (System.Action<object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<object>));
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			LTDescr o = obj.setOnComplete(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: LTDescr.setOnComplete");
		return 0;
	}

	/// <summary>
	/// Slot 2 can hold any Lua value; GetVarObject converts it to object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOnCompleteParam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		LTDescr o = obj.setOnCompleteParam(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Six branches feed the overloads of setOnUpdate. Count 2 chooses between Color and float
	/// callbacks. Count 3 chooses among Vector2, Vector3, (float, object) and (Vector3, object)
	/// callbacks, each paired with an object in slot 3. Within each count the branch order decides
	/// which test wins, so reordering them can change the overload a given argument reaches.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOnUpdate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(System.Action<UnityEngine.Color>)))
		{
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			System.Action<UnityEngine.Color> arg0 = (System.Action<UnityEngine.Color>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.Color>));
			LTDescr o = obj.setOnUpdate(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(System.Action<float>)))
		{
			// Second count-2 test, reached only when slot 2 did not pass as an
			// Action<UnityEngine.Color>.
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			System.Action<float> arg0 = (System.Action<float>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<float>));
			LTDescr o = obj.setOnUpdate(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(System.Action<UnityEngine.Vector2>), typeof(object)))
		{
			// First count-3 test. Each count-3 branch also reads slot 3 with GetVarObject, as the
			// object that accompanies the callback.
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			System.Action<UnityEngine.Vector2> arg0 = (System.Action<UnityEngine.Vector2>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.Vector2>));
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			LTDescr o = obj.setOnUpdate(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(System.Action<UnityEngine.Vector3>), typeof(object)))
		{
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			System.Action<UnityEngine.Vector3> arg0 = (System.Action<UnityEngine.Vector3>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.Vector3>));
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			LTDescr o = obj.setOnUpdate(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(System.Action<float, object>), typeof(object)))
		{
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			System.Action<float, object> arg0 = (System.Action<float, object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<float, object>));
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			LTDescr o = obj.setOnUpdate(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(System.Action<UnityEngine.Vector3, object>), typeof(object)))
		{
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			System.Action<UnityEngine.Vector3, object> arg0 = (System.Action<UnityEngine.Vector3, object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.Vector3, object>));
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			LTDescr o = obj.setOnUpdate(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		// Reached when no branch above matched. A plain Lua function matches the first branch and
		// becomes an Action<UnityEngine.Color>.
		LuaDLL.luaL_error(L, "invalid arguments to method: LTDescr.setOnUpdate");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOnUpdateRatio(IntPtr L)
	{
		// The receiver plus one callback argument; any other count is handled by CheckArgsCount.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		// These single-purpose onUpdate setters take a delegate; GetNetObject turns a raw Lua
		// function into one, as the matching field setter does, for example d.onUpdateFloatRatio = f.
		System.Action<float, float> arg0 = (System.Action<float, float>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<float, float>));
		LTDescr o = obj.setOnUpdateRatio(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as setOnUpdateRatio, with a (float, object) callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOnUpdateObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		System.Action<float, object> arg0 = (System.Action<float, object>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<float, object>));
		LTDescr o = obj.setOnUpdateObject(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Single Vector2 callback, read from slot 2 with GetNetObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOnUpdateVector2(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		System.Action<UnityEngine.Vector2> arg0 = (System.Action<UnityEngine.Vector2>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.Vector2>));
		LTDescr o = obj.setOnUpdateVector2(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Single Vector3 callback, read the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOnUpdateVector3(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		System.Action<UnityEngine.Vector3> arg0 = (System.Action<UnityEngine.Vector3>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.Vector3>));
		LTDescr o = obj.setOnUpdateVector3(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Single Color callback, read the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOnUpdateColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		System.Action<UnityEngine.Color> arg0 = (System.Action<UnityEngine.Color>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action<UnityEngine.Color>));
		LTDescr o = obj.setOnUpdateColor(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 can hold any Lua value; GetVarObject converts it to object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOnUpdateParam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		LTDescr o = obj.setOnUpdateParam(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// One boolean argument read from slot 2; setOrientToPath2d below takes the same shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOrientToPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		LTDescr o = obj.setOrientToPath(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOrientToPath2d(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		LTDescr o = obj.setOrientToPath2d(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Three one-argument overloads, tried in order: RectTransform, then Rect, then LTRect. Each
	/// branch fetches slot 2 with GetLuaObject and casts it. The Rect branch unboxes, because Rect
	/// is a struct.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setRect(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(UnityEngine.RectTransform)))
		{
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)LuaScriptMgr.GetLuaObject(L, 2);
			LTDescr o = obj.setRect(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(UnityEngine.Rect)))
		{
			// Reached only when slot 2 did not pass as a RectTransform.
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			UnityEngine.Rect arg0 = (UnityEngine.Rect)LuaScriptMgr.GetLuaObject(L, 2);
			LTDescr o = obj.setRect(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LTDescr), typeof(LTRect)))
		{
			// Last overload tried; anything else ends in the error below.
			LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
			LTRect arg0 = (LTRect)LuaScriptMgr.GetLuaObject(L, 2);
			LTDescr o = obj.setRect(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: LTDescr.setRect");
		return 0;
	}

	/// <summary>
	/// GetNetObject reads slot 2 as an LTBezierPath, and the result is cast before the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		LTBezierPath arg0 = (LTBezierPath)LuaScriptMgr.GetNetObject(L, 2, typeof(LTBezierPath));
		LTDescr o = obj.setPath(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// GetVector3 builds the point from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		LTDescr o = obj.setPoint(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// One boolean argument read from slot 2 with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setDestroyOnComplete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		LTDescr o = obj.setDestroyOnComplete(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The argument is passed as a plain object, read by GetVarObject, so no type check happens in
	/// this wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setAudio(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		LTDescr o = obj.setAudio(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// One boolean argument, read the same way as in setDestroyOnComplete.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOnCompleteOnRepeat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		LTDescr o = obj.setOnCompleteOnRepeat(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as setOnCompleteOnRepeat.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOnCompleteOnStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		LTDescr o = obj.setOnCompleteOnStart(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setSprites(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		// GetArrayObject converts slot 2 into a Sprite array before the call.
		UnityEngine.Sprite[] arg0 = LuaScriptMgr.GetArrayObject<UnityEngine.Sprite>(L, 2);
		LTDescr o = obj.setSprites(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setFrameRate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		// GetNumber's double is narrowed to float, so setFrameRate(30) passes exactly 30.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		LTDescr o = obj.setFrameRate(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Receiver plus one parameterless callback. The LTDescr returned by setOnStart is pushed so
	/// that calls can continue from it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setOnStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LTDescr obj = (LTDescr)LuaScriptMgr.GetNetObjectSelf(L, 1, "LTDescr");
		// Takes a delegate; GetNetObject turns a Lua function into one, as the onStart field's
		// setter does.
		System.Action arg0 = (System.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Action));
		LTDescr o = obj.setOnStart(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
