/*
 * Tests for the start-screen resource update and the in-game package download. TestEnv resets
 * state, serves files from a local server root and starts the game. Each test serves a
 * Version.txt, an MD5File.csv list built from Row lines, and the files that list names. It then
 * loads level 0 or starts the game and checks three things: which files reach the persistent
 * Resources/Android folder, which NotificationDlg popup appears, and whether the host started or
 * the application quit. Files must be served before the level loads, because the update reads them
 * as it runs.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The resource update of the start screen and the game package download.
public class UpdateTests
{
	/// <summary>
	/// Hashes the bytes and joins the digest as lowercase hex with no dashes, so 16 digest bytes
	/// become 32 characters, matching how the list stores sums.
	/// </summary>
	static string Md5(byte[] data)
	{
		return BitConverter.ToString(MD5.HashData(data)).Replace("-", "").ToLower();
	}

	/// <summary>
	/// Builds one list line: key, MD5, an empty field, list number, byte length, newline. For
	/// example, Row("a", new byte[8], "5") gives "a,&lt;md5&gt;,,5,8\n". Tests join several rows to
	/// form a whole list.
	/// </summary>
	internal static string Row(string key, byte[] data, string list)
	{
		return key + "," + Md5(data) + ",," + list + "," + data.Length + "\n";
	}

	/// <summary>
	/// Joins the key as given, so a key containing "../" resolves outside Resources/Android, which
	/// is what the refusal test checks.
	/// </summary>
	static string Writable(string key)
	{
		return Path.Combine(TestEnv.Persistent, "Resources/Android", key);
	}

	/// <summary>
	/// Returns null while the dialog is missing or inactive, so RunUntil(() =&gt; Popup() != null)
	/// waits until a popup is actually showing.
	/// </summary>
	static GameObject Popup()
	{
		GameObject dlg = GameObject.Find("Canvas/NotificationDlg");
		return dlg != null && dlg.activeInHierarchy ? dlg : null;
	}

	static string PopupText()
	{
		// Assumes a popup is showing; called with none, Popup() returns null and this throws.
		return Popup().transform.Find("Notification").GetComponent<Text>().text;
	}

	static void Press(string button)
	{
		// Invokes the button's onClick listeners directly, so no pointer input is needed.
		Popup().transform.Find(button).GetComponent<Button>().onClick.Invoke();
	}

	// The package's Lua bundle with one line changed in LuaMain.lua.
	static byte[] UpdatedLuaBundle()
	{
		// Works on an in-memory copy, so the packaged bundle on disk is never changed.
		MemoryStream ms = new MemoryStream();
		byte[] pkg = File.ReadAllBytes(Path.Combine(TestEnv.Streaming, "Resources/Android/Scripts/Lua.assetbundle"));
		ms.Write(pkg, 0, pkg.Length);
		// leaveOpen keeps the stream usable after the archive is disposed, and disposing it is
		// what writes the changes into the stream before ToArray.
		using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Update, true))
		{
			ZipArchiveEntry main = zip.GetEntry("LuaMain.lua");
			string text;
			using (StreamReader r = new StreamReader(main.Open()))
				text = r.ReadToEnd();
			// Deleting and re-creating the entry replaces its whole content instead of writing
			// over the old bytes in place.
			main.Delete();
			using (StreamWriter w = new StreamWriter(zip.CreateEntry("LuaMain.lua").Open()))
				w.Write(text + "\nupdatedScripts = true\n");
		}
		return ms.ToArray();
	}

	[Fact]
	public void UpdateBringsChangedFilesOfOpenListsAndTheGameStartsOnThem()
	{
		TestEnv.Fresh();
		byte[] tips = Encoding.UTF8.GetBytes("新的提示\n");
		byte[] lua = UpdatedLuaBundle();
		// The package's own bytes, so this row's MD5 matches the shipped file and the update has
		// no reason to download it, as asserted below.
		byte[] links = File.ReadAllBytes(Path.Combine(TestEnv.Streaming, "Resources/Android/DownloadLinkText.txt"));
		byte[] closed = Encoding.UTF8.GetBytes("list 5 is not open");
		File.WriteAllBytes(Path.Combine(TestEnv.ServerRoot, "resource/Android/TipsText.txt"), tips);
		File.WriteAllBytes(Path.Combine(TestEnv.ServerRoot, "resource/Android/Scripts/Lua.assetbundle"), lua);
		// List 5 is not open; its row is present, but its file must not be copied into the
		// writable folder.
		TestEnv.Serve("resource/Android/Game5/x.txt", "list 5 is not open");
		TestEnv.Serve("resource/Android/MD5File.csv", Row("TipsText.txt", tips, "0") + Row("Scripts/Lua.assetbundle", lua, "1")
			+ Row("DownloadLinkText.txt", links, "0") + Row("Game5/x.txt", closed, "5"));
		TestEnv.Serve("resource/Android/Version.txt", "2,1");

		Assert.True(TestEnv.StartGame());

		Assert.Equal(tips, File.ReadAllBytes(Writable("TipsText.txt")));
		Assert.Equal(lua, File.ReadAllBytes(Writable("Scripts/Lua.assetbundle")));
		Assert.False(File.Exists(Writable("DownloadLinkText.txt")));
		Assert.False(File.Exists(Writable("Game5/x.txt")));
		Assert.Equal("2,1", File.ReadAllText(Writable("Version.txt")));
		// The list itself is saved to the writable folder with the new sums.
		Assert.Contains("TipsText.txt," + Md5(tips), File.ReadAllText(Writable("MD5File.csv")));
		Assert.Equal("file://" + Writable("TipsText.txt"), PathMgr.Inst.GetResPath("TipsText.txt"));
		// The global set by the appended Lua line shows the game ran on the updated bundle.
		Assert.Equal(true, LuaScriptMgr.Instance.DoString("return updatedScripts")[0]);
	}

	[Fact]
	public void AnUpdateOfAClosedListAloneRecordsItsFilesForTheGameDownload()
	{
		TestEnv.Fresh();
		// Only a closed-list row is new, so nothing is downloaded, yet the game size for list 5
		// counts its 8 bytes.
		File.AppendAllText(Path.Combine(TestEnv.ServerRoot, "resource/Android/MD5File.csv"), Row("Game5/a.txt", new byte[8], "5"));
		TestEnv.Serve("resource/Android/Version.txt", "2,1");
		Assert.True(TestEnv.StartGame());
		Assert.Equal(8, DownLoadMgr.Inst.GameSize("5"));
	}

	[Fact]
	public void AFileUnlikeItsMd5OrAKeyOutsideTheWritableFolderIsRefused()
	{
		TestEnv.Fresh();
		// The served content differs from the MD5 in the list, and the second key climbs two
		// folders up; neither may be written, and the first-failure popup appears.
		TestEnv.Serve("resource/Android/TipsText.txt", "tampered");
		TestEnv.Serve("resource/Android/evil.txt", "x");
		TestEnv.Serve("resource/Android/MD5File.csv", Row("TipsText.txt", Encoding.UTF8.GetBytes("new tips"), "0")
			+ Row("../../evil.txt", new byte[] { 1 }, "0"));
		TestEnv.Serve("resource/Android/Version.txt", "2,1");
		EngineHost.LoadLevel(0);
		Assert.True(EngineHost.RunUntil(() => Popup() != null));
		Assert.Contains("1次", PopupText());
		Assert.False(File.Exists(Writable("TipsText.txt")));
		Assert.False(File.Exists(Path.Combine(TestEnv.Persistent, "evil.txt")));
		Assert.False(Host.Started());
	}

	[Fact]
	public void AFailedListOrFileOffersTheRetryAndTheRetryBringsTheFiles()
	{
		TestEnv.Fresh();
		byte[] tips = Encoding.UTF8.GetBytes("new tips"), extra = Encoding.UTF8.GetBytes("extra");
		TestEnv.Serve("resource/Android/Version.txt", "2,1");
		// Without the list on the server, the check fails and the first retry popup shows.
		File.Delete(Path.Combine(TestEnv.ServerRoot, "resource/Android/MD5File.csv"));
		EngineHost.LoadLevel(0);
		Assert.True(EngineHost.RunUntil(() => Popup() != null));
		Assert.Contains("1次", PopupText());

		// The list names a file the server does not have.
		TestEnv.Serve("resource/Android/TipsText.txt", "new tips");
		// Extra.txt is listed but not yet served, so this retry fails too and the second popup
		// appears.
		TestEnv.Serve("resource/Android/MD5File.csv", Row("TipsText.txt", tips, "0") + Row("Extra.txt", extra, "0"));
		Press("Confirm");
		Assert.True(EngineHost.RunUntil(() => Popup() != null));
		Assert.Contains("2次", PopupText());
		Assert.False(Host.Started());

		// With every listed file now served, the next retry completes and the game starts.
		TestEnv.Serve("resource/Android/Extra.txt", "extra");
		Press("Confirm");
		Assert.True(EngineHost.RunUntil(Host.Started, 3000));
		Assert.Equal(extra, File.ReadAllBytes(Writable("Extra.txt")));
		Assert.Contains("Extra.txt," + Md5(extra), File.ReadAllText(Writable("MD5File.csv")));
	}

	[Fact]
	public void UnreachableServerOffersTwoRetriesThenTheLeavePopup()
	{
		TestEnv.Fresh();
		// With no server, every attempt fails; the finally block restarts it so later tests have
		// one.
		TestEnv.StopServer();
		try
		{
			EngineHost.LoadLevel(0);
			Assert.True(EngineHost.RunUntil(() => Popup() != null));
			Assert.Contains("1次", PopupText());
			// Running frames while the popup waits shows the game does not start behind it.
			EngineHost.RunFrames(30);
			Assert.False(Host.Started());

			Press("Confirm");
			Assert.True(EngineHost.RunUntil(() => Popup() != null));
			Assert.Contains("2次", PopupText());
			Press("Confirm");
			Assert.True(EngineHost.RunUntil(() => Popup() != null));
			// After the second retry fails, a fixed text replaces the retry count, and only its
			// Confirm quits.
			Assert.Equal("陛下，奴婢实在是做不到啊", PopupText());
			Assert.Equal(0, Application.QuitCount);
			Press("Confirm");
			Assert.Equal(1, Application.QuitCount);
		}
		finally
		{
			TestEnv.StartServer();
		}
	}

	[Fact]
	public void ANewerUpperVersionOpensTheDownloadLink()
	{
		TestEnv.Fresh();
		TestEnv.Serve("resource/Android/Version.txt", "1,2");
		EngineHost.LoadLevel(0);
		Assert.True(EngineHost.RunUntil(() => Popup() != null));
		Assert.Contains("版本太老了", PopupText());
		Press("Confirm");
		Assert.Equal("http://127.0.0.1:8080/file_server/download/android.html", Application.LastOpenedURL);
		Assert.Equal(1, Application.QuitCount);
	}

	[Fact]
	public void OnACarrierNetworkTheUpdateAsksAndRefusalQuits()
	{
		TestEnv.Fresh();
		// A carrier data connection makes the update ask before downloading.
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		TestEnv.Serve("resource/Android/Version.txt", "2,1");
		EngineHost.LoadLevel(0);
		Assert.True(EngineHost.RunUntil(() => Popup() != null));
		Assert.Contains("wifi", PopupText());
		Press("Refuse");
		Assert.Equal(1, Application.QuitCount);
		Assert.False(Host.Started());
	}

	[Fact]
	public void AfterAFailedCheckTheCarrierPopupStartsTheUpdate()
	{
		TestEnv.Fresh();
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		// The first check fails offline; the server is back before Confirm retries, so the retry
		// reaches the carrier prompt.
		TestEnv.StopServer();
		try
		{
			EngineHost.LoadLevel(0);
			Assert.True(EngineHost.RunUntil(() => Popup() != null));
		}
		finally
		{
			TestEnv.StartServer();
		}
		TestEnv.Serve("resource/Android/Version.txt", "2,1");
		TestEnv.Serve("resource/Android/TipsText.txt", "new tips");
		TestEnv.Serve("resource/Android/MD5File.csv", Row("TipsText.txt", Encoding.UTF8.GetBytes("new tips"), "0"));
		Press("Confirm");
		Assert.True(EngineHost.RunUntil(() => Popup() != null));
		Assert.Contains("wifi", PopupText());
		Press("Confirm");
		Assert.True(EngineHost.RunUntil(Host.Started, 3000));
		Assert.Null(Popup());
	}

	[Fact]
	public void GamePackageDownloadFromLuaAndItsStop()
	{
		TestEnv.Fresh();
		Assert.True(TestEnv.StartGame());
		byte[] a = Encoding.UTF8.GetBytes("game 5 a"), b = Encoding.UTF8.GetBytes("game 5 bb");
		// Rows appended to the persistent list after start describe list 5, served under
		// resource/Resources/Android for the in-game download.
		File.AppendAllText(Writable("MD5File.csv"), Row("Game5/a.txt", a, "5") + Row("Game5/b.txt", b, "5"));
		TestEnv.Serve("resource/Resources/Android/Game5/a.txt", "game 5 a");
		TestEnv.Serve("resource/Resources/Android/Game5/b.txt", "game 5 bb");

		object[] r = LuaScriptMgr.Instance.DoString(@"
			local dl = DownLoadMgr.Inst
			return dl:GameSize('5'), dl:CanPlayGame('5'), dl:CheckNetCondition()");
		// 17 is the 8 bytes of "game 5 a" plus the 9 of "game 5 bb"; Lua numbers come back as
		// doubles.
		Assert.Equal(17.0, (double)r[0]);
		Assert.Equal(false, r[1]);
		Assert.Equal(true, r[2]);

		// Stopped: the first file in is dropped and nothing is kept.
		LuaScriptMgr.Instance.DoString("stopped = 0 DownLoadMgr.Inst:DownLoadGame('5', LuaHelper.Action(function() stopped = 1 end)) DownLoadMgr.Inst.isStop = true");
		Assert.True(EngineHost.RunUntil(() => !DownLoadMgr.Inst.isUpdate));
		Assert.False(File.Exists(Writable("Game5/a.txt")));
		Assert.Equal(0.0, (double)LuaScriptMgr.Instance.DoString("return stopped")[0]);

		LuaScriptMgr.Instance.DoString("done = 0 DownLoadMgr.Inst:DownLoadGame('5', LuaHelper.Action(function() done = done + 1 end))");
		// A second call while one runs is refused.
		LuaScriptMgr.Instance.DoString("DownLoadMgr.Inst:DownLoadGame('3', LuaHelper.Action(function() done = 10 end))");
		Assert.True(EngineHost.RunUntil(() => (double)LuaScriptMgr.Instance.DoString("return done")[0] > 0));
		Assert.Equal(1.0, (double)LuaScriptMgr.Instance.DoString("return done")[0]);
		Assert.Equal(b, File.ReadAllBytes(Writable("Game5/b.txt")));
		Assert.True(DownLoadMgr.Inst.CanPlayGame("5"));
		// The count returns to zero once the download completes.
		Assert.Equal(0, DownLoadMgr.Inst.updateCount);
		Assert.Contains("Game5/a.txt,", File.ReadAllText(Writable("MD5File.csv")));
		Assert.Equal("file://" + Writable("Game5/a.txt"), PathMgr.Inst.GetResPath("Game5/a.txt"));

		// A file unlike its MD5, or one that cannot be saved, ends the download without the callback.
		File.AppendAllText(Writable("MD5File.csv"), Row("Game6/c.txt", Encoding.UTF8.GetBytes("game 6 c"), "6"));
		// The served bytes differ from the listed MD5, so the download must stop without saving
		// c.txt.
		TestEnv.Serve("resource/Resources/Android/Game6/c.txt", "tampered");
		const string game6 = "DownLoadMgr.Inst:DownLoadGame('6', LuaHelper.Action(function() done = 6 end))";
		LuaScriptMgr.Instance.DoString(game6);
		Assert.True(EngineHost.RunUntil(() => !DownLoadMgr.Inst.isUpdate));
		Assert.False(File.Exists(Writable("Game6/c.txt")));
		TestEnv.Serve("resource/Resources/Android/Game6/c.txt", "game 6 c");
		// A directory at the file's path makes saving fail, so done stays 1 and game 6 stays
		// unplayable.
		Directory.CreateDirectory(Writable("Game6/c.txt"));
		LuaScriptMgr.Instance.DoString(game6);
		Assert.True(EngineHost.RunUntil(() => !DownLoadMgr.Inst.isUpdate));
		Assert.Equal(1.0, (double)LuaScriptMgr.Instance.DoString("return done")[0]);
		Assert.False(DownLoadMgr.Inst.CanPlayGame("6"));
	}
}
