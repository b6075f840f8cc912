// Stand-in for the Unity engine: GUI (draws nothing; records what each OnGUI pass shows, the host presses buttons by label).
// Host side: GUI.Shown - the labels/buttons/boxes of the last whole OnGUI pass ("Label:text", "Button:text", "Box:text");
// GUI.Press(label) - the next GUI.Button with that text returns true.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		static List<string> s_Current = new List<string>();
		static readonly List<string> s_Pressed = new List<string>();
		public static List<string> Shown = new List<string>();
		public static Color color = Color.white;
		public static int depth;
		static GUISkin s_Skin;
		public static GUISkin skin { get { return s_Skin ?? (s_Skin = new GUISkin()); } set { s_Skin = value; } }

		public static void Press(string label) { lock (s_Pressed) s_Pressed.Add(label); }

		internal static void BeginPass() { s_Current = new List<string>(); }
		internal static void EndPass() { Shown = s_Current; }
		internal static void Reset() { s_Current = new List<string>(); Shown = new List<string>(); lock (s_Pressed) s_Pressed.Clear(); color = Color.white; depth = 0; s_Skin = null; }

		public static void Label(Rect position, string text) { s_Current.Add("Label:" + text); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static void Box(Rect position, string text) { s_Current.Add("Box:" + text); }
		public static void Box(Rect position, string text, GUIStyle style) { Box(position, text); }
		public static bool Button(Rect position, string text)
		{
			s_Current.Add("Button:" + text);
			lock (s_Pressed) return s_Pressed.Remove(text);
		}
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }
		/// <summary>
		/// Groups do nothing in this stub, while in Unity BeginGroup clips what is drawn inside and
		/// makes the positions of the controls within it relative to the group.
		/// </summary>
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
		/// <summary>
		/// Returns scrollPosition unchanged, so nothing ever scrolls here; in Unity the returned
		/// value carries the user's scrolling.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return scrollPosition; }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar) { return scrollPosition; }
		public static void EndScrollView() { }
	}

	public enum TextAnchor { UpperLeft = 0, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public Font font;
		public float fixedWidth, fixedHeight;
		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize; alignment = other.alignment; wordWrap = other.wordWrap;
			font = other.font; fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight;
		}
	}

	public class GUISkin : ScriptableObject
	{
		public GUIStyle label = new GUIStyle(), verticalScrollbar = new GUIStyle(), horizontalScrollbar = new GUIStyle();
	}

	public class ScriptableObject : Object
	{
	}
}
