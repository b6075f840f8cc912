// Stand-in for uLua's LuaScriptMgr statics the Wraps call: pushing and reading values, and reflection for types without a Wrap.
using System;
using System.Collections;
using System.Linq.Expressions;
using System.Reflection;
using UnityEngine;
using LuaInterface;
using Lua = KeraLua.Lua;
using LuaType = KeraLua.LuaType;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaFunction = LuaInterface.LuaFunction;

public partial class LuaScriptMgr
{
	// ---- C# to Lua ----

	public static void Push(IntPtr L, object o)
	{
		PushValue(State(L), o);
	}

	public static void PushVarObject(IntPtr L, object o)
	{
		PushValue(State(L), o);
	}

	// Arrays stay C# arrays in Lua (userdata, indexed from 0, with Length).
	public static void PushArray(IntPtr L, Array array)
	{
		PushValue(State(L), array);
	}

	static void PushValue(Lua l, object o)
	{
		if (o == null || (o is UnityEngine.Object && (UnityEngine.Object)o == null)) { l.PushNil(); return; }
		if (o is string) { l.PushString((string)o); return; }
		if (o is bool) { l.PushBoolean((bool)o); return; }
		if (o is LuaStringBuffer) { l.PushBuffer(((LuaStringBuffer)o).buffer ?? new byte[0]); return; }
		if (o is LuaFunction) { l.RawGetInteger(LuaRegistry.Index, ((LuaFunction)o).reference); return; }
		if (o is LuaTable) { l.RawGetInteger(LuaRegistry.Index, ((LuaTable)o).reference); return; }
		if (!(o is Enum))
		{
			switch (Type.GetTypeCode(o.GetType()))
			{
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					l.PushNumber(Convert.ToDouble(o)); return;
				// Integral values are pushed here as Lua 5.4 integers and floating ones as floats.
				// uLua's Lua 5.1 based runtime has only one double number type, so this stub
				// differs from it in what scripts see: a float 3 pushed at 905 prints as 3.0 here
				// but as 3 in uLua, and math.type tells the two kinds apart here only.
				case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64: case TypeCode.Char:
					l.PushInteger(Convert.ToInt64(o)); return;
			}
		}
		int kind = Array.IndexOf(valueTypes, o.GetType());
		if (kind < 0) { PushUserData(l, o); return; }
		// Vector2/3, Color and Quaternion go as tables {x, y, z, w} / {r, g, b, a}.
		l.CreateTable(0, 4);
		foreach (string key in valueKeys[kind])
		{
			l.PushString(key);
			l.PushNumber((float)o.GetType().GetField(key).GetValue(o));
			l.RawSet(-3);
		}
		l.RawGetInteger(LuaRegistry.Index, valueRefs[kind]);
		l.SetMetaTable(-2);
	}

	// ---- Lua to C# ----

	// The C# object of a userdata argument; anything else (and a destroyed engine object) is null.
	public static object GetLuaObject(IntPtr L, int index)
	{
		return ToNetObject(State(L), index);
	}

	// Any Lua value in its C# form.
	public static object GetVarObject(IntPtr L, int index)
	{
		return ToVar(State(L), index);
	}

	static object ToVar(Lua l, int index)
	{
		switch (l.Type(index))
		{
			case LuaType.Boolean: return l.ToBoolean(index);
			case LuaType.Number: return l.ToNumber(index);
			case LuaType.String: return l.ToString(index, false);
			case LuaType.UserData: return ToNetObject(l, index);
			case LuaType.Function: l.PushCopy(index); return new LuaFunction(l.Ref(LuaRegistry.Index), l.Handle);
			case LuaType.Table:
				int kind = ValueKind(l, index);
				if (kind >= 0) return ToValue(l, index, valueTypes[kind]);
				l.PushCopy(index);
				return new LuaTable(l.Ref(LuaRegistry.Index), l.Handle);
		}
		return null;
	}

	// Which of Vector2/Vector3/Color/Quaternion a table pushed from C# is, or -1.
	static int ValueKind(Lua l, int index)
	{
		if (!l.GetMetaTable(index)) return -1;
		for (int i = 0; i < valueRefs.Length; i++)
		{
			l.RawGetInteger(LuaRegistry.Index, valueRefs[i]);
			bool same = l.RawEqual(-1, -2);
			l.Pop(1);
			if (same) { l.Pop(1); return i; }
		}
		l.Pop(1);
		return -1;
	}

	// A table {x, y, z...} (or a boxed value) as the struct t; missing keys read as 0.
	static object ToValue(Lua l, int index, Type t)
	{
		if (l.Type(index) == LuaType.UserData)
		{
			object o = ToNetObject(l, index);
			if (t.IsInstanceOfType(o)) return o;
		}
		if (l.Type(index) != LuaType.Table) throw new LuaScriptException(t.Name + " expected, got " + TypeName(l, index));
		index = l.AbsIndex(index);
		object v = Activator.CreateInstance(t);
		string[] keys = valueKeys[Array.IndexOf(valueTypes, t)];
		for (int i = 0; i < keys.Length; i++)
		{
			// {x = 1, y = 2} or the numbers in order, {1, 2}
			l.PushString(keys[i]);
			if (l.RawGet(index) == LuaType.Nil)
			{
				l.Pop(1);
				l.RawGetInteger(index, i + 1);
			}
			t.GetField(keys[i]).SetValue(v, (float)l.ToNumber(-1));
			l.Pop(1);
		}
		return v;
	}

	public static Vector3 GetVector3(IntPtr L, int index)
	{
		return (Vector3)ToValue(State(L), index, typeof(Vector3));
	}

	public static Vector2 GetVector2(IntPtr L, int index)
	{
		return (Vector2)ToValue(State(L), index, typeof(Vector2));
	}

	public static Color GetColor(IntPtr L, int index)
	{
		return (Color)ToValue(State(L), index, typeof(Color));
	}

	public static Quaternion GetQuaternion(IntPtr L, int index)
	{
		return (Quaternion)ToValue(State(L), index, typeof(Quaternion));
	}

	public static double GetNumber(IntPtr L, int index)
	{
		Lua l = State(L);
		if (!l.IsNumber(index)) throw new LuaScriptException("bad argument #" + index + " (number expected, got " + TypeName(l, index) + ")");
		return l.ToNumber(index);
	}

	public static bool GetBoolean(IntPtr L, int index)
	{
		Lua l = State(L);
		if (!l.IsBoolean(index) && !l.IsNil(index)) throw new LuaScriptException("bad argument #" + index + " (boolean expected, got " + TypeName(l, index) + ")");
		return l.ToBoolean(index);
	}

	public static string GetString(IntPtr L, int index)
	{
		return GetLuaString(L, index);
	}

	// Strings and numbers as text, nil as null, a C# object by its ToString.
	public static string GetLuaString(IntPtr L, int index)
	{
		Lua l = State(L);
		switch (l.Type(index))
		{
			case LuaType.String: case LuaType.Number: return l.ToString(index, false);
			case LuaType.None: case LuaType.Nil: return null;
			case LuaType.Boolean: return l.ToBoolean(index) ? "true" : "false";
			case LuaType.UserData:
				object o = ToNetObject(l, index);
				if (o != null) return o.ToString();
				break;
		}
		throw new LuaScriptException("bad argument #" + index + " (string expected, got " + TypeName(l, index) + ")");
	}

	public static LuaFunction GetLuaFunction(IntPtr L, int index)
	{
		return ToLuaFunction(L, index);
	}

	public static LuaFunction ToLuaFunction(IntPtr L, int index)
	{
		Lua l = State(L);
		if (l.IsNoneOrNil(index)) return null;
		if (l.Type(index) != LuaType.Function) throw new LuaScriptException("bad argument #" + index + " (function expected, got " + TypeName(l, index) + ")");
		return (LuaFunction)ToVar(l, index);
	}

	// A C# object of type t (nil gives null); a Lua function where t is a delegate type becomes one.
	public static object GetNetObject(IntPtr L, int index, Type t)
	{
		Lua l = State(L);
		if (l.IsNoneOrNil(index)) return null;
		if (l.Type(index) == LuaType.Function && typeof(Delegate).IsAssignableFrom(t)) return MakeDelegate(t, (LuaFunction)ToVar(l, index));
		object o = ToNetObjectRaw(l, index);
		if (o == null || !t.IsInstanceOfType(o)) throw new LuaScriptException("bad argument #" + index + " (" + t.Name + " expected, got " + (o == null ? TypeName(l, index) : o.GetType().Name) + ")");
		return o;
	}

	// The self of a method call: a C# object is required.
	public static object GetNetObjectSelf(IntPtr L, int index, string typeName)
	{
		object o = ToNetObject(State(L), index);
		if (o == null) throw new LuaScriptException("expect " + typeName + " object as self (use ':'), got " + TypeName(State(L), index));
		return o;
	}

	// An engine object of type t; nil and destroyed objects give null.
	public static object GetUnityObject(IntPtr L, int index, Type t)
	{
		Lua l = State(L);
		if (l.IsNoneOrNil(index)) return null;
		object o = ToNetObjectRaw(l, index);
		if (o == null || !t.IsInstanceOfType(o)) throw new LuaScriptException("bad argument #" + index + " (" + t.Name + " expected, got " + (o == null ? TypeName(l, index) : o.GetType().Name) + ")");
		return ToNetObject(l, index);
	}

	public static object GetUnityObjectSelf(IntPtr L, int index, string typeName)
	{
		object o = ToNetObject(State(L), index);
		if (o == null) throw new LuaScriptException("expect " + typeName + " object as self (use ':'), got nil or a destroyed object");
		return o;
	}

	// A Lua table (from 1) or a C# array, as T[].
	public static T[] GetArrayObject<T>(IntPtr L, int index)
	{
		return (T[])ToType(State(L), index, typeof(T[]));
	}

	// As GetArrayObject; a Lua string also gives its bytes.
	public static T[] GetArrayNumber<T>(IntPtr L, int index)
	{
		return (T[])ToType(State(L), index, typeof(T[]));
	}

	public static void CheckArgsCount(IntPtr L, int count)
	{
		int n = State(L).GetTop();
		if (n != count) throw new LuaScriptException("no overload takes " + n + " arguments (expected " + count + ")");
	}

	// Whether the arguments from begin on can be read as these types. A table read as Vector2,
	// Vector3, Color or Quaternion needs its last field (y, z, a or w, by name or place), so that
	// overloads tell {x, y}, {x, y, z} and {r, g, b, a} apart.
	public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
	{
		Lua l = State(L);
		for (int i = 0; i < types.Length; i++)
			if (!Matches(l, begin + i, types[i]) || !HasLastField(l, begin + i, types[i])) return false;
		return true;
	}

	static bool HasLastField(Lua l, int index, Type t)
	{
		int kind = Array.IndexOf(valueTypes, t);
		if (kind < 0 || l.Type(index) != LuaType.Table) return true;
		string[] keys = valueKeys[kind];
		index = l.AbsIndex(index);
		l.PushString(keys[keys.Length - 1]);
		bool named = l.RawGet(index) != LuaType.Nil;
		bool placed = l.RawGetInteger(index, keys.Length) != LuaType.Nil;
		l.Pop(2);
		return named || placed;
	}

	static bool IsNumeric(Type t)
	{
		return t.IsEnum || (t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr));
	}

	static bool Matches(Lua l, int index, Type t)
	{
		if (t == typeof(object)) return !l.IsNone(index);
		switch (l.Type(index))
		{
			case LuaType.Nil: return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
			case LuaType.Boolean: return t == typeof(bool);
			case LuaType.Number: return IsNumeric(t);
			case LuaType.String: return t == typeof(string) || t == typeof(byte[]);
			case LuaType.Table: return t == typeof(LuaTable) || t.IsArray || Array.IndexOf(valueTypes, t) >= 0;
			case LuaType.Function: return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
			case LuaType.UserData:
				object o = ToNetObjectRaw(l, index);
				if (o == null) return false;
				return t.IsInstanceOfType(o) || (!t.IsValueType && ToNetObject(l, index) == null);
		}
		return false;
	}

	// The Lua value as type t (after Matches).
	static object ToType(Lua l, int index, Type t)
	{
		switch (l.Type(index))
		{
			case LuaType.None: case LuaType.Nil: return t.IsValueType && Nullable.GetUnderlyingType(t) == null ? Activator.CreateInstance(t) : null;
			case LuaType.Number:
				if (t == typeof(object)) return l.ToNumber(index);
				if (t.IsEnum) return Enum.ToObject(t, (long)l.ToNumber(index));
				if (t == typeof(float) || t == typeof(double) || t == typeof(decimal)) return Convert.ChangeType(l.ToNumber(index), t);
				return Convert.ChangeType((long)l.ToNumber(index), t);
			case LuaType.String:
				if (t == typeof(byte[])) return l.ToBuffer(index, false);
				break;
			case LuaType.Table:
				if (Array.IndexOf(valueTypes, t) >= 0) return ToValue(l, index, t);
				if (t.IsArray)
				{
					index = l.AbsIndex(index);
					Type e = t.GetElementType();
					Array a = Array.CreateInstance(e, (int)l.RawLen(index));
					for (int i = 0; i < a.Length; i++)
					{
						l.RawGetInteger(index, i + 1);
						a.SetValue(ToType(l, -1, e), i);
						l.Pop(1);
					}
					return a;
				}
				break;
			case LuaType.Function:
				if (t != typeof(LuaFunction) && typeof(Delegate).IsAssignableFrom(t)) return MakeDelegate(t, (LuaFunction)ToVar(l, index));
				break;
			case LuaType.UserData:
				object o = ToNetObject(l, index);
				if (o is Array && t.IsArray && !t.IsInstanceOfType(o))
				{
					Array from = (Array)o;
					Array a = Array.CreateInstance(t.GetElementType(), from.Length);
					for (int i = 0; i < a.Length; i++) a.SetValue(Convert.ChangeType(from.GetValue(i), t.GetElementType()), i);
					return a;
				}
				if (o != null && !t.IsInstanceOfType(o)) throw new LuaScriptException(t.Name + " expected, got " + o.GetType().Name);
				return o;
		}
		object v = ToVar(l, index);
		if (v != null && !t.IsInstanceOfType(v)) throw new LuaScriptException(t.Name + " expected, got " + TypeName(l, index));
		return v;
	}

	// A delegate of type t that calls the Lua function with its arguments.
	static Delegate MakeDelegate(Type t, LuaFunction func)
	{
		MethodInfo invoke = t.GetMethod("Invoke");
		ParameterInfo[] ps = invoke.GetParameters();
		ParameterExpression[] args = new ParameterExpression[ps.Length];
		Expression[] boxed = new Expression[ps.Length];
		for (int i = 0; i < ps.Length; i++)
		{
			args[i] = Expression.Parameter(ps[i].ParameterType, ps[i].Name);
			boxed[i] = Expression.Convert(args[i], typeof(object));
		}
		Expression call = Expression.Call(Expression.Constant(func), typeof(LuaFunction).GetMethod("Call"), Expression.NewArrayInit(typeof(object), boxed));
		if (invoke.ReturnType != typeof(void))
			call = Expression.Convert(Expression.Call(typeof(LuaScriptMgr).GetMethod("FirstResult", BindingFlags.NonPublic | BindingFlags.Static), call, Expression.Constant(invoke.ReturnType)), invoke.ReturnType);
		return Expression.Lambda(t, call, args).Compile();
	}

	static object FirstResult(object[] results, Type t)
	{
		object r = results != null && results.Length > 0 ? results[0] : null;
		if (r == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
		return t.IsInstanceOfType(r) ? r : Convert.ChangeType(r, t);
	}

	// ---- reflection, for members no Wrap registers ----

	const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

	// obj.key: a property or field value, a method (called with ':'), or an element (from 0) of an array or list.
	static int ReflectGet(IntPtr L)
	{
		Lua l = State(L);
		object o = ToNetObject(l, 1);
		if (o == null) throw new LuaScriptException("attempt to index a nil or destroyed object");
		if (l.Type(2) == LuaType.Number && o is IList)
		{
			PushValue(l, ((IList)o)[(int)l.ToNumber(2)]);
			return 1;
		}
		string key = l.ToString(2, false);
		Type t = o.GetType();
		PropertyInfo p = FindProperty(t, key);
		if (p != null && p.CanRead) { PushValue(l, p.GetValue(o, null)); return 1; }
		FieldInfo f = t.GetField(key, Members);
		if (f != null) { PushValue(l, f.GetValue(o)); return 1; }
		if (t.GetMember(key, MemberTypes.Method, Members).Length == 0) { l.PushNil(); return 1; }
		int reference;
		if (!methodRefs.TryGetValue(key, out reference))
		{
			PushFunction(l, delegate(IntPtr S) { return CallMethod(S, key); });
			methodRefs[key] = reference = l.Ref(LuaRegistry.Index);
		}
		l.RawGetInteger(LuaRegistry.Index, reference);
		return 1;
	}

	static PropertyInfo FindProperty(Type t, string name)
	{
		foreach (PropertyInfo p in t.GetProperties(Members))
			if (p.Name == name && p.GetIndexParameters().Length == 0) return p;
		return null;
	}

	// obj.key = value for a property or field.
	static int ReflectSet(IntPtr L)
	{
		Lua l = State(L);
		object o = ToNetObject(l, 1);
		if (o == null) throw new LuaScriptException("attempt to index a nil or destroyed object");
		string key = l.ToString(2, false);
		PropertyInfo p = FindProperty(o.GetType(), key);
		FieldInfo f = o.GetType().GetField(key, Members);
		Type t = p != null && p.CanWrite ? p.PropertyType : f != null ? f.FieldType : null;
		if (t == null) throw new LuaScriptException("no writable member " + key + " in " + o.GetType().Name);
		if (!Matches(l, 3, t)) throw new LuaScriptException(key + " takes a " + t.Name + ", got " + TypeName(l, 3));
		if (p != null && p.CanWrite) p.SetValue(o, ToType(l, 3, t), null);
		else f.SetValue(o, ToType(l, 3, t));
		return 0;
	}

	// obj:name(...): the first public method of that name whose parameters take the arguments.
	static int CallMethod(IntPtr L, string name)
	{
		Lua l = State(L);
		object o = ToNetObject(l, 1);
		if (o == null) throw new LuaScriptException("method " + name + " needs its object: call it with ':'");
		int count = l.GetTop() - 1;
		foreach (MethodInfo m in o.GetType().GetMethods(Members))
		{
			if (m.Name != name || m.ContainsGenericParameters) continue;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length != count) continue;
			bool ok = true;
			for (int i = 0; i < count && ok; i++) ok = Matches(l, i + 2, ps[i].ParameterType);
			if (!ok) continue;
			object[] args = new object[count];
			for (int i = 0; i < count; i++) args[i] = ToType(l, i + 2, ps[i].ParameterType);
			object r = m.Invoke(m.IsStatic ? null : o, args);
			if (m.ReturnType == typeof(void)) return 0;
			PushValue(l, r);
			return 1;
		}
		throw new LuaScriptException("no method " + o.GetType().Name + "." + name + " takes these " + count + " arguments");
	}

	// A delegate in Lua is called like a function.
	static int InvokeDelegate(IntPtr L)
	{
		return CallMethod(L, "Invoke");
	}

	static int ToText(IntPtr L)
	{
		Lua l = State(L);
		object o = ToNetObject(l, 1);
		l.PushString(o == null ? "null" : o.ToString());
		return 1;
	}
}
