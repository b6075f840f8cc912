// Stand-in for the Unity engine: small pieces (script attributes, AnimationCurve, TouchScreenKeyboard, AndroidJavaClass/Object, Collider2D).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.All)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0f; }
	}

	// Evaluates linearly between its keys.
	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
		public float Evaluate(float t)
		{
			if (keys.Length == 0) return 0f;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (t <= keys[i].time)
					return Mathf.Lerp(keys[i - 1].value, keys[i].value, Mathf.InverseLerp(keys[i - 1].time, keys[i].time, t));
			return keys[keys.Length - 1].value;
		}
	}

	public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7 }

	// The host types into the keyboard the game opened: TouchScreenKeyboard.last.text = "..."; .done = true.
	public class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard last;
		public static bool visible { get { return last != null && last.active; } }
		public string text;
		public bool done;
		public bool active;
		public TouchScreenKeyboardType type;
		TouchScreenKeyboard() { }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true,
			bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
		{
			TouchScreenKeyboard k = new TouchScreenKeyboard();
			k.text = text ?? ""; k.type = keyboardType; k.active = true;
			return last = k;
		}
	}

	// The Android player is not here: every call does nothing and returns the default.
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
		public T Get<T>(string fieldName) { return default(T); }
		public T GetStatic<T>(string fieldName) { return default(T); }
		public void Set<T>(string fieldName, T val) { }
		public void SetStatic<T>(string fieldName, T val) { }
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class Collider2D : Behaviour
	{
	}
}
