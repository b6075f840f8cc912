// Stand-in for the Unity engine: UnityEngine.Object (names, fake-null, Destroy, Instantiate).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		[NonSerialized] internal bool m_Destroyed;
		string m_Name = "";
		[NonSerialized] int m_Id = System.Threading.Interlocked.Increment(ref nextId);

		// Live objects that are not in a scene (textures, fonts...), for Resources.FindObjectsOfTypeAll.
		static readonly List<WeakReference<Object>> s_Assets = new List<WeakReference<Object>>();
		static int s_AssetsPruned = 64;
		protected Object() { Track(); }
		void Track()
		{
			if (this is Component || this is GameObject) return;
			lock (s_Assets)
			{
				if (s_Assets.Count > 2 * s_AssetsPruned) { s_Assets.RemoveAll(w => { Object o; return !w.TryGetTarget(out o); }); s_AssetsPruned = Math.Max(64, s_Assets.Count); }
				s_Assets.Add(new WeakReference<Object>(this));
			}
		}
		internal static List<Object> LiveAssets()
		{
			List<Object> r = new List<Object>();
			lock (s_Assets) foreach (WeakReference<Object> w in s_Assets) { Object o; if (w.TryGetTarget(out o) && !o.m_Destroyed) r.Add(o); }
			return r;
		}

		public virtual string name { get { return m_Name; } set { m_Name = value; } }
		public int GetInstanceID() { return m_Id; }
		public override int GetHashCode() { return m_Id; }
		public override bool Equals(object other) { Object o = other as Object; return o == this; }
		public override string ToString() { return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")"; }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		// Destroy is deferred to the end of the frame, as the engine does.
		public static void Destroy(Object obj) { if (!IsNull(obj)) Scene.QueueDestroy(obj); }
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Scene.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
		}

		internal virtual void OnDestroyNow() { m_Destroyed = true; }

		// A deep copy of the object's tree (see Scene.CopyFields), awake if active.
		public static Object Instantiate(Object original) { return Scene.Instantiate(original); }

		// Copy of a non-scene object (textures, materials...) for Instantiate: a shallow copy; media may override (e.g. to copy pixels).
		internal virtual Object CloneObject()
		{
			Object o = (Object)MemberwiseClone();
			o.m_Id = System.Threading.Interlocked.Increment(ref nextId);
			o.Track();
			return o;
		}
	}
}
