// Stand-in for the Unity engine: GameObject, Component, Behaviour (components, activation, Find, SendMessage).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MissingReferenceException : Exception { public MissingReferenceException(string message) : base(message) { } }

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> m_Components = new List<Component>();
		[NonSerialized] internal Transform m_Transform;
		[NonSerialized] internal bool m_DontDestroy;
		internal bool m_ActiveSelf = true;
		/// <summary>
		/// A plain field: any int is kept here, whereas Unity refuses a layer outside 0 to 31.
		/// </summary>
		public int layer;
		string m_Tag = "Untagged";

		internal GameObject(bool bare) { }
		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
			m_Transform = rect ? new RectTransform() : new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			Scene.AddRoot(m_Transform, -1);
			foreach (Type t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		public Transform transform { get { Alive(); return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any tag name is accepted here and null is stored as "Untagged", whereas Unity rejects a
		/// tag that is not defined in the project.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value ?? "Untagged"; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed) return false;
				for (Transform t = m_Transform; t != null; t = t.m_Parent) if (!t.m_GameObject.m_ActiveSelf) return false;
				return true;
			}
		}
		// Like the engine, a destroyed object's transform, SetActive and AddComponent throw.
		internal void Alive() { if (m_Destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it."); }
		public void SetActive(bool value)
		{
			Alive();
			if (value == m_ActiveSelf) return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			bool now = activeInHierarchy;
			if (was != now) Scene.ActivationChanged(this, now);
		}

		public Component AddComponent(Type type)
		{
			Alive();
			if (typeof(Transform).IsAssignableFrom(type))
			{
				if (type == typeof(RectTransform) && !(m_Transform is RectTransform)) ReplaceTransform(new RectTransform());
				return m_Transform;
			}
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in new Type[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (t != null && (typeof(Transform).IsAssignableFrom(t) || GetComponent(t) == null)) AddComponent(t);
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		void ReplaceTransform(Transform n)
		{
			Transform o = m_Transform;
			n.m_GameObject = this; n.m_Parent = o.m_Parent; n.m_Children = o.m_Children;
			n.m_LocalPosition = o.m_LocalPosition; n.m_LocalRotation = o.m_LocalRotation; n.m_LocalScale = o.m_LocalScale;
			List<Transform> s = o.m_Parent == null ? Scene.s_Roots : o.m_Parent.m_Children;
			s[s.IndexOf(o)] = n;
			foreach (Transform ch in n.m_Children) ch.m_Parent = n;
			m_Components[m_Components.IndexOf(o)] = n;
			m_Transform = n;
			o.m_Destroyed = true;
		}
		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
			Scene.ComponentAdded(c);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { foreach (Component c in m_Components) if (!c.m_Destroyed && c is T) return (T)(object)c; return default(T); }
		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
			return null;
		}
		public T[] GetComponents<T>() { List<T> r = new List<T>(); Collect(r, false, true); return r.ToArray(); }
		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return null;
			Component c = GetComponent(type);
			if (c != null) return c;
			foreach (Transform ch in m_Transform.m_Children) { c = ch.m_GameObject.GetComponentInChildren(type, includeInactive); if (c != null) return c; }
			return null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (!t.m_GameObject.activeInHierarchy) continue;
				T c = t.m_GameObject.GetComponent<T>(); if (c != null) return c;
			}
			return default(T);
		}
		internal void Collect<T>(List<T> r, bool children, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in m_Components) if (!c.m_Destroyed && c is T) r.Add((T)(object)c);
			if (children) foreach (Transform ch in m_Transform.m_Children) ch.m_GameObject.Collect(r, true, includeInactive);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Scene.SendMessage(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Finds an active object by name, or by path "a/b" (a leading '/' means from a root).
		public static GameObject Find(string name) { return Scene.Find(name); }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject == null ? null : m_GameObject.m_Transform; } }
		public override string name { get { return m_GameObject == null ? "" : m_GameObject.name; } set { if (m_GameObject != null) m_GameObject.name = value; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set { if (m_Enabled == value) return; m_Enabled = value; Scene.EnabledChanged(this); }
		}
		public bool isActiveAndEnabled { get { return m_Enabled && !m_Destroyed && m_GameObject != null && m_GameObject.activeInHierarchy; } }
	}
}
