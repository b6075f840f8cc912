// Stand-in for uLua's LuaScriptMgr: the Lua 5.4 state (KeraLua), the class tables the Wraps register, and the C# <-> Lua value bridge.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;
using LuaInterface;
using Lua = KeraLua.Lua;
using LuaType = KeraLua.LuaType;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaFunction = LuaInterface.LuaFunction;

public partial class LuaScriptMgr
{
	static LuaScriptMgr instance;

	// Created on first use: the state is opened and LuaBinder registers the Wraps.
	public static LuaScriptMgr Instance
	{
		get
		{
			if (instance == null) instance = new LuaScriptMgr();
			return instance;
		}
	}

	public AssetBundle luaBundle;
	Lua lua;
	LuaFunction updateFunc;
	LuaFunction fixedUpdateFunc;
	static string luaFolder;

	// Helpers in Lua, run once per state: every C# function reaches Lua through wrap(), which turns
	// the (false, message) a failed call returns into error(); class tables look up methods, then
	// getters/setters (".get"/".set"), along the ".base" chain, and finally reflection (rget/rset).
	// print goes to the engine's log (Debug.Log), its arguments joined as tostring gives them.
	const string Prelude = @"
local rget, rset, gc, tostr, invoke, log = ...
local function chk(ok, ...)
	if ok then return ... end
	error((...), 2)
end
local function wrap(f) return function(...) return chk(f(...)) end end
rget, rset, gc, tostr, invoke = wrap(rget), wrap(rset), wrap(gc), wrap(tostr), wrap(invoke)
function print(...)
	local t = table.pack(...)
	for i = 1, t.n do t[i] = tostring(t[i]) end
	log(table.concat(t, '\t'))
end
local function index(self, k)
	local isClass = type(self) == 'table'
	local c = isClass and self or getmetatable(self)
	while c do
		local v = rawget(c, k)
		if v ~= nil then return v end
		local g = rawget(c, '.get')
		g = g and g[k]
		if g then return g(self, k) end
		c = rawget(c, '.base')
	end
	if not isClass then return rget(self, k) end
end
local function newindex(self, k, v)
	local isClass = type(self) == 'table'
	local c = isClass and self or getmetatable(self)
	while c do
		local s = rawget(c, '.set')
		s = s and s[k]
		if s then return s(self, k, v) end
		local g = rawget(c, '.get')
		if g and g[k] then error(""field or property '"" .. tostring(k) .. ""' is read-only"", 2) end
		c = rawget(c, '.base')
	end
	if isClass then rawset(self, k, v) else rset(self, k, v) end
end
local function class(c)
	c.__index, c.__newindex, c.__gc = index, newindex, gc
	c.__tostring = c.__tostring or tostr
	c['.get'], c['.set'] = c['.get'] or {}, c['.set'] or {}
	return c
end
return wrap, class, {__index = index, __newindex = newindex}, class({__call = invoke}),
	setmetatable({}, {__mode = 'v'}), debug.traceback,
	{__name = 'Vector2'}, {__name = 'Vector3'}, {__name = 'Color'}, {__name = 'Quaternion'}
";

	internal static int Generation;
	static Lua mainState;
	static IntPtr mainL;
	static readonly KeraLua.LuaFunction dispatch = Dispatch;
	static readonly Dictionary<IntPtr, Lua> threads = new Dictionary<IntPtr, Lua>();
	static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
	static readonly List<object> objects = new List<object>();
	static readonly Stack<int> freeSlots = new Stack<int>();
	static readonly Dictionary<object, int> slots = new Dictionary<object, int>(new SlotComparer());
	static readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
	static readonly List<KeyValuePair<int, Type>> pendingBases = new List<KeyValuePair<int, Type>>();
	static readonly Dictionary<string, int> methodRefs = new Dictionary<string, int>();
	static int wrapRef, classRef, staticRef, reflectRef, cacheRef, tracebackRef;
	static readonly Type[] valueTypes = { typeof(Vector2), typeof(Vector3), typeof(Color), typeof(Quaternion) };
	static readonly string[][] valueKeys = { new[] { "x", "y" }, new[] { "x", "y", "z" }, new[] { "r", "g", "b", "a" }, new[] { "x", "y", "z", "w" } };
	static readonly int[] valueRefs = new int[4];

	LuaScriptMgr()
	{
		instance = this;
		Generation++;
		lua = new Lua(true);
		lua.Encoding = System.Text.Encoding.UTF8;
		mainState = lua;
		mainL = lua.Handle;
		lua.LoadString(Prelude, "=prelude");
		PushRaw(lua, ReflectGet);
		PushRaw(lua, ReflectSet);
		PushRaw(lua, Collect);
		PushRaw(lua, ToText);
		PushRaw(lua, InvokeDelegate);
		PushRaw(lua, Print);
		if (lua.PCall(6, 10, 0) != KeraLua.LuaStatus.OK) throw new LuaScriptException(lua.ToString(-1, false));
		for (int i = 3; i >= 0; i--) valueRefs[i] = lua.Ref(LuaRegistry.Index);
		tracebackRef = lua.Ref(LuaRegistry.Index);
		cacheRef = lua.Ref(LuaRegistry.Index);
		reflectRef = lua.Ref(LuaRegistry.Index);
		staticRef = lua.Ref(LuaRegistry.Index);
		classRef = lua.Ref(LuaRegistry.Index);
		wrapRef = lua.Ref(LuaRegistry.Index);
		Bind();
	}

	// LuaBinder lives in the game assembly, which references this one: find it by name.
	void Bind()
	{
		List<Assembly> seen = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
		foreach (Assembly a in seen.ToArray())
		{
			foreach (AssemblyName n in a.GetReferencedAssemblies())
			{
				try { seen.Add(Assembly.Load(n)); } catch (Exception) { }
			}
		}
		foreach (Assembly a in seen)
		{
			Type binder = a.GetType("LuaBinder");
			MethodInfo bind = binder == null ? null : binder.GetMethod("Bind", new Type[] { typeof(IntPtr) });
			if (bind != null)
			{
				bind.Invoke(null, new object[] { mainL });
				return;
			}
		}
	}

	public object[] DoString(string chunk)
	{
		return Run(System.Text.Encoding.UTF8.GetBytes(chunk), "=chunk");
	}

	// From the Lua bundle when one is set (entries named by their path under lua/), else from the lua/ folder.
	public object[] DoFile(string fileName)
	{
		byte[] code = null;
		if (luaBundle != null)
		{
			TextAsset text = luaBundle.Load(fileName) as TextAsset;
			if (text != null) code = text.bytes;
		}
		else
		{
			string path = Path.Combine(FindLuaFolder(), fileName);
			if (File.Exists(path)) code = File.ReadAllBytes(path);
		}
		if (code == null) throw new LuaScriptException("cannot open " + fileName);
		return Run(code, "@" + fileName);
	}

	// The project keeps lua/ at its root: look beside the program, then up the tree.
	static string FindLuaFolder()
	{
		if (luaFolder != null) return luaFolder;
		foreach (string start in new string[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
		{
			for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
			{
				string candidate = Path.Combine(d.FullName, "lua");
				if (Directory.Exists(candidate)) return luaFolder = candidate;
			}
		}
		return "lua";
	}

	object[] Run(byte[] code, string name)
	{
		int top = lua.GetTop();
		lua.RawGetInteger(LuaRegistry.Index, tracebackRef);
		if (code.Length >= 3 && code[0] == 0xEF && code[1] == 0xBB && code[2] == 0xBF) code = code[3..];
		if (lua.LoadBuffer(code, name) != KeraLua.LuaStatus.OK)
		{
			string error = lua.ToString(-1, false);
			lua.SetTop(top);
			throw new LuaScriptException(error);
		}
		ProtectedCall(mainL, top, 0);
		object[] results = PopResults(mainL, top);
		lua.SetTop(top);
		return results;
	}

	// The global function of that name (a dotted path reaches into tables), or null.
	public LuaFunction GetLuaFunction(string name)
	{
		if (lua == null) return null;
		int top = lua.GetTop();
		lua.PushGlobalTable();
		foreach (string part in name.Split('.'))
		{
			if (lua.Type(-1) != LuaType.Table) break;
			lua.PushString(part);
			lua.RawGet(-2);
			lua.Remove(-2);
		}
		LuaFunction func = null;
		if (lua.Type(-1) == LuaType.Function) func = new LuaFunction(lua.Ref(LuaRegistry.Index), mainL);
		lua.SetTop(top);
		return func;
	}

	// The scripts' frame functions, when they define them.
	public void Start()
	{
		updateFunc = GetLuaFunction("Update");
		fixedUpdateFunc = GetLuaFunction("FixedUpdate");
	}

	public void Update()
	{
		if (updateFunc != null) updateFunc.Call(Time.deltaTime);
	}

	public void FixedUpdate()
	{
		if (fixedUpdateFunc != null) fixedUpdateFunc.Call(Time.fixedDeltaTime);
	}

	public void LuaGC()
	{
		if (lua != null) lua.GarbageCollector(KeraLua.LuaGC.Collect, 0);
	}

	public void Destroy()
	{
		if (instance == this) instance = null;
		if (lua == null) return;
		lua.Close();
		lua = null;
		mainState = null;
		mainL = IntPtr.Zero;
		Generation++;
		threads.Clear();
		functions.Clear();
		objects.Clear();
		freeSlots.Clear();
		slots.Clear();
		classRefs.Clear();
		pendingBases.Clear();
		methodRefs.Clear();
	}

	// The main state, or a coroutine's wrapper (made once: each FromIntPtr makes a new one).
	internal static Lua State(IntPtr L)
	{
		if (L == mainL) return mainState;
		Lua thread;
		if (!threads.TryGetValue(L, out thread)) threads[L] = thread = Lua.FromIntPtr(L);
		return thread;
	}

	// ---- calls ----

	internal static int BeginCall(IntPtr L, int reference)
	{
		Lua l = State(L);
		int top = l.GetTop();
		l.RawGetInteger(LuaRegistry.Index, tracebackRef);
		l.RawGetInteger(LuaRegistry.Index, reference);
		return top;
	}

	internal static void ProtectedCall(IntPtr L, int top, int args)
	{
		Lua l = State(L);
		if (l.PCall(args, -1, top + 1) != KeraLua.LuaStatus.OK)
		{
			string error = l.ToString(-1, false);
			l.SetTop(top);
			throw new LuaScriptException(error);
		}
	}

	// The values above the error handler at top + 1.
	internal static object[] PopResults(IntPtr L, int top)
	{
		Lua l = State(L);
		object[] results = new object[Math.Max(0, l.GetTop() - top - 1)];
		for (int i = 0; i < results.Length; i++) results[i] = ToVar(l, top + 2 + i);
		return results;
	}

	// Every C# function Lua calls runs here: an exception becomes (false, message), which the Lua
	// trampoline raises with error(); success returns true before the results.
	static int Dispatch(IntPtr L)
	{
		Lua l = State(L);
		int n;
		try
		{
			n = functions[(int)l.ToInteger(Lua.UpValueIndex(1))](L);
		}
		catch (Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			l.SetTop(0);
			l.PushBoolean(false);
			l.PushString(e is LuaScriptException ? e.Message : e.GetType().Name + ": " + e.Message);
			return 2;
		}
		l.PushBoolean(true);
		l.Insert(-(n + 1));
		return n + 1;
	}

	static void PushRaw(Lua l, LuaCSFunction f)
	{
		functions.Add(f);
		l.PushInteger(functions.Count - 1);
		l.PushCClosure(dispatch, 1);
	}

	static void PushFunction(Lua l, LuaCSFunction f)
	{
		l.RawGetInteger(LuaRegistry.Index, wrapRef);
		PushRaw(l, f);
		l.PCall(1, 1, 0);
	}

	// ---- registration ----

	public static void RegisterLib(IntPtr L, string libName, LuaMethod[] regs)
	{
		Lua l = State(L);
		int top = l.GetTop();
		PushLibTable(l, libName);
		foreach (LuaMethod m in regs) SetFunction(l, m.name, m.func);
		l.SetTop(top);
	}

	// An enum: a class table holding each value, plus IntToEnum.
	public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs)
	{
		Lua l = State(L);
		int top = l.GetTop();
		PushClassTable(l, libName, t);
		foreach (LuaMethod m in regs)
		{
			l.PushString(m.name);
			if (m.name == "IntToEnum") PushFunction(l, m.func);
			else m.func(L);
			l.RawSet(-3);
		}
		l.SetTop(top);
	}

	public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
	{
		Lua l = State(L);
		int top = l.GetTop();
		int cls = PushClassTable(l, libName, t);
		foreach (LuaMethod m in regs) SetFunction(l, m.name, m.func);
		foreach (LuaField f in fields)
		{
			if (f.getter != null) SetAccessor(l, ".get", f.name, f.getter);
			if (f.setter != null) SetAccessor(l, ".set", f.name, f.setter);
		}
		if (baseType != null) pendingBases.Add(new KeyValuePair<int, Type>(cls, baseType));
		// Classes may come before their base: link every base known so far.
		for (int i = pendingBases.Count - 1; i >= 0; i--)
		{
			int baseRef;
			if (!classRefs.TryGetValue(pendingBases[i].Value, out baseRef)) continue;
			l.RawGetInteger(LuaRegistry.Index, pendingBases[i].Key);
			l.PushString(".base");
			l.RawGetInteger(LuaRegistry.Index, baseRef);
			l.RawSet(-3);
			l.Pop(1);
			pendingBases.RemoveAt(i);
		}
		l.SetTop(top);
	}

	// The global table at a dotted path, made when missing.
	static void PushLibTable(Lua l, string libName)
	{
		l.PushGlobalTable();
		foreach (string part in libName.Split('.'))
		{
			l.PushString(part);
			l.RawGet(-2);
			if (l.Type(-1) != LuaType.Table)
			{
				l.Pop(1);
				l.NewTable();
				l.PushString(part);
				l.PushCopy(-2);
				l.RawSet(-4);
			}
			l.Remove(-2);
		}
	}

	// Leaves the class table on the stack: methods, accessors and the metatable of t's objects.
	static int PushClassTable(Lua l, string libName, Type t)
	{
		PushLibTable(l, libName);
		l.RawGetInteger(LuaRegistry.Index, classRef);
		l.PushCopy(-2);
		l.PCall(1, 0, 0);
		l.RawGetInteger(LuaRegistry.Index, staticRef);
		l.SetMetaTable(-2);
		l.PushCopy(-1);
		int cls = l.Ref(LuaRegistry.Index);
		if (t != null) classRefs[t] = cls;
		return cls;
	}

	static void SetFunction(Lua l, string name, LuaCSFunction f)
	{
		l.PushString(name);
		PushFunction(l, f);
		l.RawSet(-3);
	}

	static void SetAccessor(Lua l, string table, string name, LuaCSFunction f)
	{
		l.PushString(table);
		l.RawGet(-2);
		SetFunction(l, name, f);
		l.Pop(1);
	}

	// ---- objects ----

	// Value types (enum values) share a slot by value, objects by reference.
	class SlotComparer : IEqualityComparer<object>
	{
		public new bool Equals(object a, object b)
		{
			return a.GetType().IsValueType ? a.Equals(b) : ReferenceEquals(a, b);
		}

		public int GetHashCode(object o)
		{
			return o.GetType().IsValueType ? o.GetHashCode() : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
		}
	}

	// A full userdata holding the object's slot; the same object gives the same userdata while Lua holds it.
	public static void PushObject(IntPtr L, object o)
	{
		PushValue(State(L), o);
	}

	static void PushUserData(Lua l, object o)
	{
		int slot;
		l.RawGetInteger(LuaRegistry.Index, cacheRef);
		if (slots.TryGetValue(o, out slot))
		{
			if (l.RawGetInteger(-1, slot) == LuaType.UserData)
			{
				l.Remove(-2);
				return;
			}
			l.Pop(1);
		}
		slot = freeSlots.Count > 0 ? freeSlots.Pop() : objects.Count;
		if (slot == objects.Count) objects.Add(o); else objects[slot] = o;
		slots[o] = slot;
		Marshal.WriteInt32(l.NewUserData(4), slot);
		l.RawGetInteger(LuaRegistry.Index, MetaFor(o.GetType()));
		l.SetMetaTable(-2);
		l.PushCopy(-1);
		l.RawSetInteger(-3, slot);
		l.Remove(-2);
	}

	// The class table of the nearest registered type, else the reflection metatable.
	static int MetaFor(Type t)
	{
		int cls;
		for (Type b = t; b != null; b = b.BaseType)
			if (classRefs.TryGetValue(b, out cls)) return cls;
		return reflectRef;
	}

	static int Print(IntPtr L)
	{
		Debug.Log(State(L).ToString(1, false));
		return 0;
	}

	static int Collect(IntPtr L)
	{
		Lua l = State(L);
		int slot = Marshal.ReadInt32(l.ToUserData(1));
		object o = objects[slot];
		int current;
		if (o != null && slots.TryGetValue(o, out current) && current == slot) slots.Remove(o);
		objects[slot] = null;
		freeSlots.Push(slot);
		return 0;
	}

	// The object in a userdata made here, or null for any other value.
	static object ToNetObjectRaw(Lua l, int index)
	{
		if (l.Type(index) != LuaType.UserData || !l.GetMetaTable(index)) return null;
		l.PushString(".get");
		bool ours = l.RawGet(-2) == LuaType.Table;
		l.Pop(2);
		return ours ? objects[Marshal.ReadInt32(l.ToUserData(index))] : null;
	}

	// As above, with destroyed engine objects as null.
	static object ToNetObject(Lua l, int index)
	{
		object o = ToNetObjectRaw(l, index);
		if (o is UnityEngine.Object && (UnityEngine.Object)o == null) return null;
		return o;
	}

	static string TypeName(Lua l, int index)
	{
		return l.TypeName(l.Type(index));
	}
}
