using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The start, from scene 0 to the game's Lua scripts, and F5 back to scene 0.
public class StartTests
{
	[Fact]
	public void StartsFromTheSplashToLuaAndF5BringsLevelZeroBack()
	{
		TestEnv.Fresh();
		EngineHost.LoadLevel(0);
		Assert.NotNull(GameObject.Find("Canvas/Panel"));
		Assert.True(EngineHost.RunUntil(Host.Started, 3000));

		Assert.Null(GameObject.Find("Canvas/Panel"));
		Assert.Equal(1.0, (double)LuaScriptMgr.Instance.DoString("return gameState")[0]);
		// The package's version was copied to the writable path, the server had the same one.
		Assert.Equal("1,1", File.ReadAllText(Path.Combine(TestEnv.Persistent, "Resources/Android/Version.txt")));
		Assert.Equal(2, LoadMgr.Inst.fontArray.Length);

		Input.PressKey(KeyCode.F5);
		Assert.True(EngineHost.RunUntil(() => GameObject.Find("Splash") != null, 100));
		Assert.Null(GameObject.Find("GameMain"));
		Assert.True(LuaHelper.Close);
	}

	// The host as a user starts it, from relative folders: the frames after its Lua file carry a game
	// package's download and a texture load from it to their callbacks; the file's error is logged
	// and the run goes on to F5.
	[Fact]
	public void HostRunsALuaFileFromRelativeFolders()
	{
		TestEnv.Fresh();
		byte[] png = new Texture2D(4, 3).EncodeToPNG();
		foreach (string folder in new[] { "resource/Android/", "resource/Resources/Android/" })
			ManagerTests.Zip(Path.Combine(TestEnv.ServerRoot, folder, "Texture/pic.assetbundle"), "pic.png", png);
		byte[] bundle = File.ReadAllBytes(Path.Combine(TestEnv.ServerRoot, "resource/Android/Texture/pic.assetbundle"));
		File.AppendAllText(Path.Combine(TestEnv.ServerRoot, "resource/Android/MD5File.csv"), "\n" + UpdateTests.Row("Texture/pic.assetbundle", bundle, "7"));
		TestEnv.Serve("resource/Android/Version.txt", "2,1");
		string root = Path.GetDirectoryName(TestEnv.Streaming);
		File.WriteAllText(Path.Combine(root, "play.lua"), @"
			DownLoadMgr.Inst:DownLoadGame('7', LuaHelper.Action(function()
				LoadMgr.Inst:LoadTexture('pic', LuaHelper.CustomAction(function(tex) print('texture', tex.width, tex.height) end))
			end))
			LoadMgr.Inst:LoadTexture(5, 6)");

		ProcessStartInfo psi = new ProcessStartInfo("dotnet") { WorkingDirectory = root, RedirectStandardOutput = true };
		foreach (string arg in new[] { Path.Combine(System.AppContext.BaseDirectory, "Host.dll"), "StreamingAssets", "PersistentData", "3000", "play.lua" })
			psi.ArgumentList.Add(arg);
		Process host = Process.Start(psi);
		string output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		Assert.Equal(0, host.ExitCode);
		Assert.Contains("bad argument #3", output);
		Assert.Contains("texture\t4\t3", output);
		Assert.EndsWith("Host: F5 released the game, level 0 is loaded again", output.Trim());
	}
}
