// The host's part of the engine: builds scene 0 and scene 1 in code (as the engine loads them
// from the scene files), sets the paths and runs frames.
using System;
using System.IO;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		return go;
	}

	static Button ButtonWithText(GameObject parent, string name, string textName)
	{
		GameObject go = Child(parent, name);
		go.AddComponent<Image>();
		Child(go, textName).AddComponent<Text>();
		return go.AddComponent<Button>();
	}

	// Scene 0: the splash panel, hidden by Splash before it loads level 1.
	public static void BuildSplash()
	{
		GameObject canvas = Child(null, "Canvas");
		canvas.AddComponent<Canvas>();
		Child(canvas, "Panel").AddComponent<Image>();
		Child(null, "Splash").AddComponent<Splash>();
	}

	// Scene 1: the cameras and canvases, the update screen StartDlg, then the object that holds
	// GameMain (its Awake finds the others).
	public static void BuildMain()
	{
		Child(null, "Main Camera").AddComponent<Camera>().tag = "MainCamera";

		GameObject canvas = Child(null, "Canvas");
		canvas.AddComponent<Canvas>();
		Child(canvas, "UICamera").AddComponent<Camera>();
		GameObject startDlg = Child(canvas, "StartDlg");
		ButtonWithText(startDlg, "SkipBtn", "Text");
		ButtonWithText(startDlg, "UpdateBtn", "Text");
		GameObject progress = Child(startDlg, "Progress");
		Child(progress, "Fill").AddComponent<Image>().fillAmount = 0;
		Child(startDlg, "Text").AddComponent<Text>();
		Child(startDlg, "ProgressText").AddComponent<Text>();
		Child(startDlg, "Tips").AddComponent<Text>().gameObject.AddComponent<TipsText>();

		GameObject dlg = Child(startDlg, "NotificationDlg");
		ButtonWithText(dlg, "Close", "Text");
		ButtonWithText(dlg, "Confirm", "ConfirmText");
		ButtonWithText(dlg, "Refuse", "Text");
		Child(dlg, "Title").AddComponent<Text>();
		Child(dlg, "Notification").AddComponent<Text>();

		GameObject popCanvas = Child(null, "PopCanvas");
		popCanvas.AddComponent<Canvas>();
		Child(popCanvas, "UICamera").AddComponent<Camera>();

		GameObject main = Child(null, "GameMain");
		main.AddComponent<GuiTextDebug>().debugIsOn = false;
		main.AddComponent<AndroidMgr>();
		main.AddComponent<IosMgr>();
		main.AddComponent<GameMain>();
	}

	public static void Setup(string streamingAssets, string persistentData)
	{
		Application.streamingAssetsPath = streamingAssets;
		Application.persistentDataPath = persistentData;
		EngineHost.RegisterLevel(0, BuildSplash);
		EngineHost.RegisterLevel(1, BuildMain);
	}

	// The update screen is gone once GameStart has run and Lua has heard OnProgress.
	public static bool Started()
	{
		return GameObject.Find("GameMain") != null && GameObject.Find("Canvas/StartDlg") == null;
	}

	static string shown = "";

	// What the screen shows, as a person would read it: the splash, then the update screen's progress.
	static void Show()
	{
		GameObject panel = GameObject.Find("Canvas/Panel");
		GameObject progress = GameObject.Find("Canvas/StartDlg/ProgressText");
		string now = panel != null ? "splash" : progress != null ? progress.GetComponent<Text>().text : shown;
		if (now != shown && (now == "splash" || now.EndsWith("0%")))
			Console.WriteLine("Host: screen shows " + now);
		shown = now;
	}

	// Arguments: [streamingAssetsPath] [persistentDataPath] [frame limit] [Lua file run in the started game]
	public static int Main(string[] args)
	{
		string baseDir = AppContext.BaseDirectory;
		string streaming = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(baseDir, "StreamingAssets"));
		string persistent = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(baseDir, "PersistentData"));
		int frames = args.Length > 2 ? int.Parse(args[2]) : 3000;
		Setup(streaming, persistent);

		EngineHost.LoadLevel(0);
		if (!EngineHost.RunUntil(() => { Show(); return Started(); }, frames))
		{
			Console.WriteLine("Host: the game did not start within " + frames + " frames");
			return 1;
		}
		Console.WriteLine("Host: the game has started");
		if (args.Length > 3)
		{
			// As the game's own scripts would (an error is logged and the game goes on), then three seconds of frames for its callbacks.
			try
			{
				LuaScriptMgr.Instance.DoString(File.ReadAllText(args[3]));
			}
			catch (LuaScriptException e)
			{
				Debug.LogError(e.Message);
			}
			System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
			EngineHost.RunUntil(() => clock.ElapsedMilliseconds >= 3000, int.MaxValue);
		}

		// F5 releases the game and brings level 0 back.
		Input.PressKey(KeyCode.F5);
		if (!EngineHost.RunUntil(() => GameObject.Find("Splash") != null, 100))
		{
			Console.WriteLine("Host: F5 did not bring level 0 back");
			return 1;
		}
		Console.WriteLine("Host: F5 released the game, level 0 is loaded again");
		EngineHost.Quit();
		return 0;
	}
}
