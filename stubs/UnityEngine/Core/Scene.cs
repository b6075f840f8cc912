// Stand-in for the Unity engine: the scene (roots, behaviours, lifecycle messages, coroutines, Destroy, Instantiate).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Scene
	{
		internal static readonly List<Transform> s_Roots = new List<Transform>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

		// ---- messages -------------------------------------------------------------------------
		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			MethodInfo found;
			lock (s_Methods)
			{
				if (s_Methods.TryGetValue(key, out found)) return found;
				for (Type t = type; t != null && found == null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition) { found = m; break; }
				s_Methods[key] = found;
			}
			return found;
		}

		static object Call(MethodInfo m, object target, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		internal static bool CallMessage(Object target, string name)
		{
			MethodInfo m = FindMethod(target.GetType(), name, 0);
			if (m == null) return false;
			IEnumerator e = Call(m, target, null) as IEnumerator;
			if (e != null && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, e);
			return true;
		}

		internal static bool CallMessage(Object target, string name, object arg)
		{
			MethodInfo m = FindMethod(target.GetType(), name, 1);
			if (m == null) return CallMessage(target, name);
			IEnumerator e = Call(m, target, new object[] { arg }) as IEnumerator;
			if (e != null && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, e);
			return true;
		}

		internal static bool SendMessage(GameObject go, string name, object value)
		{
			bool found = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Destroyed || !(c is MonoBehaviour)) continue;
				MethodInfo m = value != null ? FindMethod(c.GetType(), name, 1) ?? FindMethod(c.GetType(), name, 0)
					: FindMethod(c.GetType(), name, 0) ?? FindMethod(c.GetType(), name, 1);
				if (m == null) continue;
				found = true;
				object r = Call(m, c, m.GetParameters().Length == 1 ? new object[] { value } : null);
				if (r is IEnumerator) StartCoroutine((MonoBehaviour)c, (IEnumerator)r);
			}
			return found;
		}

		// Sends a message to every live behaviour; started: only those whose Start has run.
		internal static void Broadcast(string name, bool started, bool activeOnly)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Destroyed || (started && !mb.m_Started) || (activeOnly && !mb.isActiveAndEnabled)) continue;
				CallMessage(mb, name);
			}
		}
		internal static void Broadcast(string name, object arg)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.isActiveAndEnabled) CallMessage(mb, name, arg);
		}

		// ---- lifecycle ------------------------------------------------------------------------
		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			s_Behaviours.Add(mb);
			if (c.m_GameObject.activeInHierarchy) Awaken(mb);
		}

		static void Awaken(MonoBehaviour mb)
		{
			mb.m_Awoken = true;
			CallMessage(mb, "Awake");
			if (!mb.m_Destroyed && mb.enabled && mb.m_GameObject.activeInHierarchy && !mb.m_EnableCalled)
			{
				mb.m_EnableCalled = true;
				CallMessage(mb, "OnEnable");
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.m_Awoken || mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy) return;
			if (mb.enabled && !mb.m_EnableCalled) { mb.m_EnableCalled = true; CallMessage(mb, "OnEnable"); }
			else if (!mb.enabled && mb.m_EnableCalled) { mb.m_EnableCalled = false; CallMessage(mb, "OnDisable"); }
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed) continue;
				if (active)
				{
					if (!mb.m_Awoken) Awaken(mb);
					else if (mb.enabled && !mb.m_EnableCalled) { mb.m_EnableCalled = true; CallMessage(mb, "OnEnable"); }
				}
				else
				{
					StopCoroutines(mb, x => true);
					if (mb.m_EnableCalled) { mb.m_EnableCalled = false; CallMessage(mb, "OnDisable"); }
				}
			}
			foreach (Transform ch in go.m_Transform.m_Children.ToArray())
				if (ch.m_GameObject.m_ActiveSelf && !ch.m_GameObject.m_Destroyed) ActivationChanged(ch.m_GameObject, active);
		}

		// Start runs once, before the behaviour's first FixedUpdate/Update.
		internal static void StartPending()
		{
			for (bool again = true; again; )
			{
				again = false;
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				{
					if (mb.m_Started || !mb.m_Awoken || mb.m_Destroyed || !mb.isActiveAndEnabled) continue;
					mb.m_Started = true;
					again = true;
					CallMessage(mb, "Start");
				}
			}
		}

		// ---- hierarchy ------------------------------------------------------------------------
		internal static void AddRoot(Transform t, int index)
		{
			if (index < 0 || index > s_Roots.Count) s_Roots.Add(t); else s_Roots.Insert(index, t);
		}

		internal static IEnumerable<GameObject> AllObjects(bool includeInactive)
		{
			List<GameObject> r = new List<GameObject>();
			foreach (Transform t in s_Roots.ToArray()) Walk(t, r, includeInactive);
			return r;
		}
		static void Walk(Transform t, List<GameObject> r, bool includeInactive)
		{
			if (t.m_GameObject.m_Destroyed || (!includeInactive && !t.m_GameObject.m_ActiveSelf)) return;
			r.Add(t.m_GameObject);
			foreach (Transform ch in t.m_Children) Walk(ch, r, includeInactive);
		}

		internal static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject g in AllObjects(false)) if (g.name == name) return g;
				return null;
			}
			bool rootOnly = name.StartsWith("/");
			string path = name.Trim('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			IEnumerable<GameObject> from = rootOnly ? (IEnumerable<GameObject>)s_Roots.ConvertAll(t => t.m_GameObject) : AllObjects(false);
			foreach (GameObject g in from)
			{
				if (g.name != first || !g.activeInHierarchy) continue;
				Transform t = slash < 0 ? g.m_Transform : g.m_Transform.Find(path.Substring(slash + 1));
				if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
			}
			return null;
		}

		internal static Object[] FindObjectsOfType(Type type, bool activeOnly)
		{
			List<Object> r = new List<Object>();
			foreach (GameObject g in AllObjects(!activeOnly))
			{
				if (type.IsInstanceOfType(g)) r.Add(g);
				foreach (Component c in g.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c) && (!activeOnly || !(c is Behaviour) || ((Behaviour)c).enabled)) r.Add(c);
			}
			return r.ToArray();
		}

		// ---- destroy --------------------------------------------------------------------------
		internal static void QueueDestroy(Object o) { if (!s_DestroyQueue.Contains(o)) s_DestroyQueue.Add(o); }

		internal static void ProcessDestroy()
		{
			while (s_DestroyQueue.Count > 0)
			{
				Object o = s_DestroyQueue[0];
				s_DestroyQueue.RemoveAt(0);
				if (!Object.IsNull(o)) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o is GameObject) DestroyGameObject((GameObject)o);
			else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
			else if (o is Component)
			{
				Component c = (Component)o;
				DestroyComponent(c);
				if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
			}
			else o.OnDestroyNow();
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				StopCoroutines(mb, x => true);
				if (mb.m_EnableCalled) { mb.m_EnableCalled = false; CallMessage(mb, "OnDisable"); }
				if (mb.m_Awoken) CallMessage(mb, "OnDestroy");
				s_Behaviours.Remove(mb);
			}
			c.OnDestroyNow();
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.m_Destroyed) return;
			foreach (Component c in go.m_Components.ToArray()) if (!(c is Transform) && !c.m_Destroyed) DestroyComponent(c);
			foreach (Transform ch in go.m_Transform.m_Children.ToArray()) DestroyGameObject(ch.m_GameObject);
			Transform t = go.m_Transform;
			if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t); else s_Roots.Remove(t);
			t.OnDestroyNow();
			go.OnDestroyNow();
		}

		// ---- coroutines -----------------------------------------------------------------------
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.m_Owner = mb; c.m_Routine = routine;
			if (routine == null) { c.m_Done = true; return c; }
			if (Object.IsNull(mb) || mb.m_GameObject == null || !mb.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + (mb == null ? "" : mb.name) + "' is inactive!");
				c.m_Done = true;
				return c;
			}
			s_Coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			while (true)
			{
				bool more;
				try { more = c.m_Routine.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; }
				if (!more)
				{
					c.m_Done = true;
					foreach (Coroutine w in s_Coroutines.ToArray()) if (!w.m_Done && w.m_Wait == c && !Dead(w)) Step(w);
					return;
				}
				object y = c.m_Routine.Current;
				c.m_Wait = null; c.m_EndOfFrame = false; c.m_ResumeAt = float.NegativeInfinity; c.m_YieldFrame = Time.frameCount;
				// Only the yields below are told apart, and anything else (WaitForFixedUpdate
				// included) resumes on a later frame's regular pass, unlike Unity, where
				// WaitForFixedUpdate resumes after the next physics step.
				if (y is WaitForSeconds) c.m_ResumeAt = Time.time + ((WaitForSeconds)y).m_Seconds;
				else if (y is WaitForEndOfFrame) c.m_EndOfFrame = true;
				else if (y is Coroutine || y is AsyncOperation || y is CustomYieldInstruction) c.m_Wait = y;
				else if (y is IEnumerator) c.m_Wait = StartCoroutine(c.m_Owner, (IEnumerator)y);
				Coroutine inner = c.m_Wait as Coroutine;
				if (inner == null || !inner.m_Done) return;
			}
		}

		static bool Dead(Coroutine c)
		{
			return Object.IsNull(c.m_Owner) || c.m_Owner.m_GameObject == null || !c.m_Owner.m_GameObject.activeInHierarchy;
		}

		static bool Ready(Coroutine c)
		{
			if (c.m_Wait is Coroutine) return ((Coroutine)c.m_Wait).m_Done;
			if (c.m_Wait is AsyncOperation) return ((AsyncOperation)c.m_Wait).isDone;
			if (c.m_Wait is CustomYieldInstruction) return !((CustomYieldInstruction)c.m_Wait).keepWaiting;
			return Time.frameCount > c.m_YieldFrame && Time.time >= c.m_ResumeAt - 1e-5f;
		}

		internal static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Done) continue;
				if (Dead(c)) { c.m_Done = true; continue; }
				if (c.m_EndOfFrame != endOfFrame) continue;
				bool ready;
				try { ready = endOfFrame || Ready(c); }
				catch (Exception e) { Debug.LogException(e); c.m_Done = true; continue; }
				if (ready) Step(c);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in s_Coroutines) if (c.m_Owner == (object)mb && which(c)) c.m_Done = true;
		}


		// ---- instantiate ----------------------------------------------------------------------
		internal static Object Instantiate(Object original)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original is GameObject ? (GameObject)original : original is Component ? ((Component)original).m_GameObject : null;
			if (srcGo == null) return original.CloneObject();
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject go = CloneTree(srcGo, map);
			foreach (KeyValuePair<Object, Object> kv in map) if (kv.Key is Component) CopyFields(kv.Key, kv.Value, map);
			go.name = srcGo.name + "(Clone)";
			AddRoot(go.m_Transform, -1);
			if (go.activeInHierarchy)
				foreach (KeyValuePair<Object, Object> kv in map)
					if (kv.Value is GameObject && ((GameObject)kv.Value).activeInHierarchy) ActivationChangedOne((GameObject)kv.Value);
			return map[original];
		}

		static void ActivationChangedOne(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour && !c.m_Destroyed && !((MonoBehaviour)c).m_Awoken) Awaken((MonoBehaviour)c);
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(true);
			go.name = src.name; go.layer = src.layer; go.tag = src.tag; go.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = go;
			foreach (Component c in src.m_Components)
			{
				if (c.m_Destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = go;
				go.m_Components.Add(n);
				if (n is Transform) go.m_Transform = (Transform)n;
				map[c] = n;
			}
			foreach (Transform ch in src.m_Transform.m_Children)
			{
				if (ch.m_GameObject.m_Destroyed) continue;
				GameObject cg = CloneTree(ch.m_GameObject, map);
				cg.m_Transform.m_Parent = go.m_Transform;
				go.m_Transform.m_Children.Add(cg.m_Transform);
			}
			foreach (Component n in go.m_Components) if (n is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)n);
			return go;
		}

		// Copies what the engine would serialize: every field of the engine's own types, and the public or
		// [SerializeField] fields of the game's types; values, strings, Objects, arrays, Lists and [Serializable]
		// classes (deep); other references keep the new instance's own value. References into the copied tree
		// point to the copies.
		static readonly object Skip = new object();
		internal static object CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			Assembly engine = typeof(Scene).Assembly;
			for (Type t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (t.Assembly != engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					object v = CopyValue(f.GetValue(src), map);
					if (v != Skip) f.SetValue(dst, v);
				}
			}
			return dst;
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			// A null field stays null in the clone, unlike Unity, whose serializer never leaves a
			// field of a [Serializable] class type null and gives the clone a fresh instance.
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			Object o = v as Object;
			if (o != null) { Object m; return map != null && map.TryGetValue(o, out m) ? m : v; }
			// Every struct is copied whole, and the Object references inside it are not redirected
			// into the copied tree, unlike Unity, which copies a game-defined struct only when it
			// is marked [Serializable] and otherwise leaves the clone's own value.
			if (v.GetType().IsValueType) return v;
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				// An array of more than one dimension comes back as a shallow clone with its
				// references unchanged, unlike Unity, which does not serialize such arrays, so its
				// clone keeps the array its own initializer made.
				if (a.Rank == 1)
					for (int i = 0; i < a.Length; i++) { object e = CopyValue(a.GetValue(i), map); if (e == Skip) return Skip; a.SetValue(e, i); }
				return a;
			}
			Type vt = v.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(vt);
				foreach (object e in (IList)v) { object c = CopyValue(e, map); if (c == Skip) return Skip; l.Add(c); }
				return l;
			}
			if (vt.IsDefined(typeof(SerializableAttribute), false) && vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return CopyFields(v, Activator.CreateInstance(vt, true), map);
			return Skip;
		}

		// ---- reset ----------------------------------------------------------------------------
		internal static void Clear()
		{
			foreach (Transform t in s_Roots.ToArray()) DestroyNow(t.m_GameObject);
			s_Roots.Clear(); s_Behaviours.Clear(); s_Coroutines.Clear(); s_DestroyQueue.Clear();
		}
	}
}
