// Stand-in for the Unity engine: Debug (console plus Application's log callbacks, thread-safe).
using System;
using System.Diagnostics;

namespace UnityEngine
{
	/// <summary>
	/// Log and LogWarning hand the callbacks an empty stack trace, where Unity passes the script
	/// stack, and every context argument is ignored.
	/// </summary>
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Debug
	{
		static readonly object s_Lock = new object();

		public static void Log(object message) { Write(LogType.Log, message, ""); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message, ""); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Write(LogType.Error, message, new StackTrace(1, false).ToString()); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? ""); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }

		static void Write(LogType type, object message, string stackTrace)
		{
			string text = message == null ? "Null" : message.ToString();
			lock (s_Lock)
			{
				string prefix = type == LogType.Warning ? "Warning: " : type == LogType.Error ? "Error: " : "";
				Console.WriteLine(prefix + text);
				if (type == LogType.Exception && stackTrace.Length > 0) Console.WriteLine(stackTrace);
			}
			Application.Dispatch(text, stackTrace, type);
		}
	}
}
