// Stand-in for the Unity engine: Transform (hierarchy, sibling order, TRS world<->local) and RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform m_Parent;
		[NonSerialized] internal List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		protected internal Transform() { }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// Multiplies the local scales axis by axis and ignores rotation, whereas Unity derives the
		/// lossy scale from the world matrix, so the two differ under rotated, non-uniformly scaled
		/// parents.
		/// </summary>
		public Vector3 lossyScale { get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 l = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
			return m_Parent == null ? l : m_Parent.TransformPoint(l);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(m_LocalRotation) * (l - m_LocalPosition);
			return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
		}
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		public void Rotate(Vector3 eulers) { localRotation = m_LocalRotation * Quaternion.Euler(eulers); }
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d, worldUp);
		}

		// ---- hierarchy ----
		public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			for (Transform t = p; t != null; t = t.m_Parent)
				if (t == (object)this) { Debug.LogError("Cannot make a transform a child of itself."); return; }
			Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
			bool was = m_GameObject.activeInHierarchy;
			List<Transform> from = m_Parent == null ? Scene.s_Roots : m_Parent.m_Children;
			from.Remove(this);
			m_Parent = p;
			if (p == null) Scene.AddRoot(this, -1); else p.m_Children.Add(this);
			if (worldPositionStays)
			{
				position = wp; rotation = wr;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			bool now = m_GameObject.activeInHierarchy;
			if (was != now) Scene.ActivationChanged(m_GameObject, now);
		}

		// Finds a child (inactive too) by name or by path "a/b".
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				if (part == "..") next = t.m_Parent;
				else foreach (Transform ch in t.m_Children) if (ch.m_GameObject.name == part && !ch.m_Destroyed) { next = ch; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }

		List<Transform> Siblings { get { return m_Parent == null ? Scene.s_Roots : m_Parent.m_Children; } }
		public int GetSiblingIndex() { return Siblings.IndexOf(this); }
		public void SetSiblingIndex(int index)
		{
			List<Transform> s = Siblings;
			s.Remove(this);
			s.Insert(Mathf.Clamp(index, 0, s.Count), this);
		}
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		/// <summary>
		/// Enumerates a copy of the child list, so a foreach that reparents children still visits
		/// each one; Unity walks the live list by index, and the same loop skips children there.
		/// </summary>
		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100f, 100f);

		// A root canvas spans the screen (divided by its scale factor); otherwise the parent's size
		// times the anchors' spread plus sizeDelta.
		public Rect rect
		{
			get
			{
				Vector2 size;
				Canvas c = m_Parent is RectTransform ? null : m_GameObject.GetComponent<Canvas>();
				if (c != null) size = new Vector2(Screen.width, Screen.height) / (c.scaleFactor > 0f ? c.scaleFactor : 1f);
				else size = Vector2.Scale(m_Parent is RectTransform ? ((RectTransform)m_Parent).rect.size : Vector2.zero, anchorMax - anchorMin) + sizeDelta;
				return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
			}
		}
		Vector2 AnchorReference()
		{
			RectTransform p = m_Parent as RectTransform;
			if (p == null) return Vector2.zero;
			Rect r = p.rect;
			Vector2 a = new Vector2(Mathf.Lerp(anchorMin.x, anchorMax.x, pivot.x), Mathf.Lerp(anchorMin.y, anchorMax.y, pivot.y));
			return r.min + Vector2.Scale(r.size, a);
		}
		public Vector2 anchoredPosition
		{
			get { return (Vector2)m_LocalPosition - AnchorReference(); }
			set { Vector2 p = value + AnchorReference(); localPosition = new Vector3(p.x, p.y, m_LocalPosition.z); }
		}
	}
}
