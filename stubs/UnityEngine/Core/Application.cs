// Stand-in for the Unity engine: Application (levels, paths, reachability, log callbacks, Quit/OpenURL records).
using System;
using System.IO;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum UserAuthorization { WebCam = 1, Microphone = 2 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		static string s_Streaming, s_Persistent;

		// Called on the logging thread (NetMgr logs from socket threads).
		public static event LogCallback logMessageReceivedThreaded;
		internal static void Dispatch(string condition, string stackTrace, LogType type)
		{
			LogCallback callback = logMessageReceivedThreaded;
			if (callback != null) callback(condition, stackTrace, type);
		}

		// Default: folders "StreamingAssets" and "PersistentData" beside the program; the host or a test may set them.
		public static string streamingAssetsPath
		{
			get { return s_Streaming ?? Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
			set { s_Streaming = value; }
		}
		public static string persistentDataPath
		{
			get { string p = s_Persistent ?? Path.Combine(AppContext.BaseDirectory, "PersistentData"); Directory.CreateDirectory(p); return p; }
			set { s_Persistent = value; }
		}

		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate = -1;
		public static bool runInBackground;

		// Records: Quit() counts its calls (the process goes on); OpenURL keeps the last URL.
		public static int QuitCount;
		public static string LastOpenedURL;
		public static void Quit() { QuitCount++; Debug.Log("Application.Quit"); }
		public static void OpenURL(string url) { LastOpenedURL = url; Debug.Log("Application.OpenURL " + url); }

		// Authorization is granted unless the host refuses it.
		public static bool RefuseAuthorization;
		public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) { AsyncOperation op = new AsyncOperation(); op.m_IsDone = true; return op; }
		public static bool HasUserAuthorization(UserAuthorization mode) { return !RefuseAuthorization; }

		// Deferred to the end of the frame: clears the scene (but DontDestroyOnLoad objects) and calls the registered builder.
		public static void LoadLevel(int index) { EngineHost.s_PendingLevel = index; }

		internal static void Reset()
		{
			QuitCount = 0; LastOpenedURL = null; RefuseAuthorization = false;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}
}
