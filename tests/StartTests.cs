using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 1: the start, from scene 0 to the game's Lua scripts, and F5 back to scene 0.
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
}
