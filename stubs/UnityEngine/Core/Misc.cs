// Stand-in for the Unity engine: small pieces (script attributes, AnimationCurve, TouchScreenKeyboard, AndroidJavaClass/Object, Collider2D).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.All)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }

	// LeanTween keeps one for a custom ease; nothing evaluates it yet.
	public class AnimationCurve
	{
	}

	public enum TouchScreenKeyboardType { Default = 0 }

	// The host types into the keyboard the game opened: TouchScreenKeyboard.last.text = "..."; .done = true.
	public class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard last;
		public string text;
		public bool done;
		public bool active;
		TouchScreenKeyboard() { }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true,
			bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
		{
			TouchScreenKeyboard k = new TouchScreenKeyboard();
			k.text = text ?? ""; k.active = true;
			return last = k;
		}
	}

	// The Android player is not here: every call does nothing; it returns a do-nothing AndroidJavaObject, an empty
	// string or the default value.
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) { }
		static T Nothing<T>() { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("") : typeof(T) == typeof(string) ? (T)(object)"" : default(T); }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return Nothing<T>(); }
		public T GetStatic<T>(string fieldName) { return Nothing<T>(); }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class Collider2D : Behaviour
	{
	}
}
