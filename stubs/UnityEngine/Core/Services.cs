// Stand-in for the Unity engine: PlayerPrefs, Resources, Random, LayerMask, Gizmos, Renderer, RectTransformUtility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	// Kept in persistentDataPath/PlayerPrefs.txt (one "key<TAB>value" line each, escaped); written on each change.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_Values;
		static string s_File;

		static Dictionary<string, string> Values()
		{
			string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if (s_Values != null && file == s_File) return s_Values;
			s_File = file;
			s_Values = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					string[] p = line.Split('\t');
					if (p.Length == 2) s_Values[Unescape(p[0])] = Unescape(p[1]);
				}
			return s_Values;
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}

		internal static void Reset() { lock (typeof(PlayerPrefs)) s_Values = null; }
		public static string GetString(string key)
		{
			lock (typeof(PlayerPrefs)) { string v; return Values().TryGetValue(key, out v) ? v : ""; }
		}
		public static void SetString(string key, string value)
		{
			lock (typeof(PlayerPrefs))
			{
				Values()[key] = value ?? "";
				StringBuilder b = new StringBuilder();
				foreach (KeyValuePair<string, string> kv in s_Values) b.Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value)).Append('\n');
				File.WriteAllText(s_File, b.ToString());
			}
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Finishes at once after a garbage collection and unloads nothing itself; in Unity the
		/// returned operation completes later, once unused assets have been freed.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { GC.Collect(); AsyncOperation op = new AsyncOperation(); op.m_IsDone = true; return op; }
		// Every live object of the type: scene objects (inactive too) and loaded assets.
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			List<T> r = new List<T>();
			foreach (Object o in Scene.FindObjectsOfType(typeof(T), false)) r.Add((T)o);
			foreach (Object o in Object.LiveAssets()) if (o is T) r.Add((T)o);
			return r.ToArray();
		}
	}

	// Xorshift128, seeded the way the engine seeds it; the same seed gives the same sequence.
	public static class Random
	{
		static uint x, y, z, w;
		static int s_Seed;
		static Random() { seed = Environment.TickCount; }
		public static int seed
		{
			get { return s_Seed; }
			set
			{
				s_Seed = value;
				x = (uint)value; y = x * 1812433253u + 1u; z = y * 1812433253u + 1u; w = z * 1812433253u + 1u;
			}
		}
		static uint Next()
		{
			uint t = x ^ (x << 11);
			x = y; y = z; z = w;
			return w = w ^ (w >> 19) ^ t ^ (t >> 8);
		}
		public static float value { get { return (Next() & 0x7FFFFF) / 8388607f; } }
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static int Range(int min, int max) { return min >= max ? min : min + (int)(Next() % (uint)(max - min)); }
	}

	public struct LayerMask
	{
		/// <summary>
		/// Knows only the engine's built-in layer names, so a layer a project defines gives -1
		/// here, while Unity finds those too.
		/// </summary>
		public static int NameToLayer(string layerName) { return Array.IndexOf(new string[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" }, layerName); }
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		/// <summary>
		/// Draws nothing here; Unity draws gizmo lines and cubes in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}

	public class Renderer : Component
	{
		Material m_Material;
		public Material sharedMaterial { get { return m_Material; } set { m_Material = value; } }
		// The engine hands each renderer its own copy of the shared material on first access.
		public Material material
		{
			get { if (m_Material != null && !m_Own) { m_Material = (Material)Object.Instantiate(m_Material); m_Own = true; } return m_Material; }
			set { m_Material = value; m_Own = true; }
		}
		bool m_Own;
	}

	public static class RectTransformUtility
	{
		// Screen point to the rect's local plane: through the camera's ray, or (no camera, overlay canvas)
		// with the root canvas's centre at the screen's centre, scaled by its scaleFactor.
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = Vector2.zero;
			if (rect == null) return false;
			Vector3 world;
			Canvas canvas = rect.gameObject.GetComponentInParent<Canvas>();
			if (canvas != null) canvas = canvas.rootCanvas;
			if (cam == null || (canvas != null && canvas.renderMode == RenderMode.ScreenSpaceOverlay))
			{
				if (canvas == null) world = screenPoint;
				else
				{
					float s = canvas.scaleFactor > 0f ? canvas.scaleFactor : 1f;
					Vector2 p = (screenPoint - new Vector2(Screen.width, Screen.height) * 0.5f) / s;
					world = canvas.transform.TransformPoint(p);
				}
			}
			else
			{
				Ray ray = cam.ScreenPointToRay(screenPoint);
				Vector3 n = rect.rotation * Vector3.back;
				float d = Vector3.Dot(ray.direction, n);
				if (Mathf.Abs(d) < 1e-6f) return false;
				float t = Vector3.Dot(rect.position - ray.origin, n) / d;
				if (t < 0f) return false;
				world = ray.GetPoint(t);
			}
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}
	}
}
