// Stand-in for the Unity engine: the host's side (levels and the frame loop the engine runs), and Time.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
	public static class EngineHost
	{
		static readonly Dictionary<int, Action> s_Levels = new Dictionary<int, Action>();
		internal static int s_PendingLevel = -1;
		static float s_FixedAccum;

		// Each frame's Time.deltaTime.
		public static float FrameTime = 1f / 30f;

		// What the screen shows, for ReadPixels (no renderer draws it); null is a black screen.
		public static Texture2D ScreenImage;

		// Application.LoadLevel(index) clears the scene, then calls build.
		public static void RegisterLevel(int index, Action build) { s_Levels[index] = build; }

		// Loads a level now (the host's start).
		public static void LoadLevel(int index)
		{
			s_PendingLevel = -1;
			List<MonoBehaviour> survivors = new List<MonoBehaviour>();
			foreach (Transform t in Scene.s_Roots.ToArray())
			{
				if (t.m_GameObject.m_DontDestroy) t.m_GameObject.Collect(survivors, true, true);
				else Scene.DestroyNow(t.m_GameObject);
			}
			Scene.ProcessDestroy();
			Action build;
			if (s_Levels.TryGetValue(index, out build)) build();
			else Debug.LogError("Level " + index + " couldn't be loaded because it has not been registered.");
			foreach (MonoBehaviour mb in survivors)
				if (!mb.m_Destroyed && mb.isActiveAndEnabled) Scene.CallMessage(mb, "OnLevelWasLoaded", index);
		}

		// One frame: Time, Start, FixedUpdate, Update, coroutines, LateUpdate, OnRenderObject, OnGUI,
		// end-of-frame coroutines, deferred Destroy, pending LoadLevel.
		public static void Frame()
		{
			Input.BeginFrame();
			Time.s_FrameCount++;
			Time.deltaTime = FrameTime;
			Time.time += Time.deltaTime;
			Scene.StartPending();
			s_FixedAccum += Time.deltaTime;
			float dt = Time.deltaTime;
			while (Time.fixedDeltaTime > 0f && s_FixedAccum >= Time.fixedDeltaTime)
			{
				s_FixedAccum -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Scene.Broadcast("FixedUpdate", true, true);
			}
			Time.deltaTime = dt;
			Scene.StartPending();
			Scene.Broadcast("Update", true, true);
			Scene.RunCoroutines(false);
			Scene.Broadcast("LateUpdate", true, true);
			Scene.Broadcast("OnRenderObject", true, true);
			GUI.BeginPass();
			Scene.Broadcast("OnGUI", true, true);
			GUI.EndPass();
			Scene.RunCoroutines(true);
			Scene.ProcessDestroy();
			if (s_PendingLevel >= 0) LoadLevel(s_PendingLevel);
		}

		// Runs n frames, ~1 ms apart so that WWW and sockets progress.
		public static void RunFrames(int n) { RunUntil(() => false, n); }

		// Runs frames until done() (checked before each frame); sleeps ~1 ms per frame so WWW and sockets progress.
		public static bool RunUntil(Func<bool> done, int maxFrames = 3000)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done()) return true;
				Frame();
				System.Threading.Thread.Sleep(1);
			}
			return done();
		}

		// OnApplicationQuit / OnApplicationPause(bool) / OnApplicationFocus(bool) on every live behaviour.
		public static void Quit() { Scene.Broadcast("OnApplicationQuit", false, false); }
		public static void Pause(bool paused) { Scene.Broadcast("OnApplicationPause", paused); }
		public static void Focus(bool focused) { Scene.Broadcast("OnApplicationFocus", focused); }

		// Destroys every object and clears scene, time, input, GUI, Application records, the screen image and the PlayerPrefs cache (for tests).
		public static void Reset()
		{
			Scene.Clear();
			s_PendingLevel = -1; s_FixedAccum = 0f;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Application.Reset();
			PlayerPrefs.Reset();
			TouchScreenKeyboard.last = null;
			ScreenImage = null;
		}
	}

	public static class Time
	{
		static readonly Stopwatch s_Clock = Stopwatch.StartNew();
		internal static int s_FrameCount;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get { return s_FrameCount; } }
		public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
		internal static void Reset()
		{
			s_FrameCount = 0;
			deltaTime = time = 0f;
			fixedDeltaTime = 0.02f;
		}
	}
}
