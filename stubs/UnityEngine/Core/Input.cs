// Stand-in for the Unity engine: Input (touches, keys, acceleration) fed by the host.
// Host side: Input.SetTouches(params Touch[]) - the touches of the next frame (one frame; call again to hold);
// Input.PressKey(KeyCode) - down (GetKeyDown, GetKey) in the next frame, up (GetKeyUp) in the one after;
// Input.acceleration is a plain settable field.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
		public Touch(int fingerId, Vector2 position, TouchPhase phase) : this() { this.fingerId = fingerId; this.position = position; this.phase = phase; }
	}

	public static class Input
	{
		static Touch[] s_Touches = new Touch[0], s_NextTouches;
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>(), s_Held = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>(), s_Pressed = new HashSet<KeyCode>();
		public static Vector3 acceleration;

		public static void SetTouches(params Touch[] touches) { s_NextTouches = touches ?? new Touch[0]; }
		public static void PressKey(KeyCode key) { s_Pressed.Add(key); }

		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }

		internal static void BeginFrame()
		{
			s_Touches = s_NextTouches ?? new Touch[0];
			s_NextTouches = null;
			s_Up.Clear();
			s_Up.UnionWith(s_Held);
			s_Held.Clear(); s_Down.Clear();
			s_Down.UnionWith(s_Pressed); s_Held.UnionWith(s_Pressed);
			s_Up.ExceptWith(s_Pressed);
			s_Pressed.Clear();
		}
		internal static void Reset()
		{
			s_Touches = new Touch[0]; s_NextTouches = null;
			s_Down.Clear(); s_Held.Clear(); s_Up.Clear(); s_Pressed.Clear();
			acceleration = Vector3.zero;
		}
	}

	public enum KeyCode { None = 0, Escape = 27, F5 = 286 }
}
