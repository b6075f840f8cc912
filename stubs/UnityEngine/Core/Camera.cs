// Stand-in for the Unity engine: Camera (no rendering; the plain projection maths between screen, viewport and world).
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, main also accepts an untagged camera named "Main Camera", and a perspective
	/// ScreenPointToRay starts at the camera's position rather than on its near plane; each
	/// conversion passes through viewport space, scaled by HalfHeight at the point's depth.
	/// </summary>
	public sealed class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		float m_Aspect = -1f;

		// The enabled camera tagged "MainCamera" (or named "Main Camera").
		public static Camera main
		{
			get
			{
				foreach (Object o in Scene.FindObjectsOfType(typeof(Camera), true))
				{
					Camera c = (Camera)o;
					if (c.isActiveAndEnabled && (c.gameObject.tag == "MainCamera" || c.gameObject.name == "Main Camera")) return c;
				}
				return null;
			}
		}

		public float aspect { get { return m_Aspect > 0f ? m_Aspect : (float)pixelWidth / Math.Max(1, pixelHeight); } set { m_Aspect = value; } }
		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }

		// Half the view's height at distance z.
		float HalfHeight(float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(v.z);
			if (h == 0f) return new Vector3(0.5f, 0.5f, v.z);
			return new Vector3(v.x / (h * aspect * 2f) + 0.5f, v.y / (h * 2f) + 0.5f, v.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 vp)
		{
			float h = HalfHeight(vp.z);
			Vector3 v = new Vector3((vp.x - 0.5f) * 2f * h * aspect, (vp.y - 0.5f) * 2f * h, vp.z);
			return transform.position + transform.rotation * v;
		}
		public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
		public Vector3 ViewportToScreenPoint(Vector3 vp) { Rect r = pixelRect; return new Vector3(r.x + vp.x * r.width, r.y + vp.y * r.height, vp.z); }
		public Vector3 ScreenToViewportPoint(Vector3 s) { Rect r = pixelRect; return new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z); }
		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 vp = ScreenToViewportPoint(s);
			if (orthographic) { vp.z = nearClipPlane; return new Ray(ViewportToWorldPoint(vp), transform.forward); }
			Vector3 far = ViewportToWorldPoint(new Vector3(vp.x, vp.y, 1f));
			return new Ray(transform.position, far - transform.position);
		}
	}

	public struct Ray
	{
		Vector3 m_Origin, m_Direction;
		public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }
		public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
		public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
		public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
	}
}
