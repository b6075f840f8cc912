/*
 * Each test starts from a fresh game: the constructor runs TestEnv.Fresh and StartGame, then
 * defines a global Lua table got and a recorder Got that appends tostring of its argument. A test
 * hands GameObjects to a Lua chunk through Lua, advances frames with EngineHost.RunUntil, and
 * checks transforms, Lua globals and the comma-joined Got() string. Dispose then presses F5 so no
 * tween or Lua state carries into the next test.
 */
using System;
using UnityEngine;
using Xunit;

// The game's Lua runs LeanTween through LeanTweenWrap and LTDescrWrap; the tweens advance
// each frame, reach their end and call back.
public class TweenTests : IDisposable
{
	// Got, the Lua function the scripts hand over as callback, records what it is called with.
	public TweenTests()
	{
		TestEnv.Fresh();
		Assert.True(TestEnv.StartGame());
		// got is global so Got() in C# can read it back; tostring lets strings and numbers join
		// alike.
		LuaScriptMgr.Instance.DoString("got = {} function Got(p) got[#got + 1] = tostring(p) end");
	}

	// F5 releases the game, so the next test starts it again.
	public void Dispose()
	{
		Input.PressKey(KeyCode.F5);
		// The return value is not asserted, so Dispose never fails a test on its own.
		EngineHost.RunUntil(() => GameObject.Find("Splash") != null, 100);
	}

	// Runs a Lua chunk with the objects as its arguments (read with ...).
	static object[] Lua(string chunk, params object[] objects)
	{
		// Wrapping the chunk in a function makes ... hold the objects; each call redefines
		// TweenTest, replacing the last chunk.
		LuaScriptMgr.Instance.DoString("function TweenTest(...)\n" + chunk + "\nend");
		return LuaScriptMgr.Instance.GetLuaFunction("TweenTest").Call(objects);
	}

	static string Got()
	{
		// Gives "" until anything is recorded, and names in call order otherwise.
		return (string)LuaScriptMgr.Instance.DoString("return table.concat(got, ',')")[0];
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		// Compares the distance between the vectors, so small float error from a tween's last step
		// still passes.
		Assert.True((expected - actual).magnitude < 0.001f, "expected " + expected + ", got " + actual);
	}

	static bool RunFor(float seconds)
	{
		float end = Time.time + seconds;
		// False if RunUntil gives up before Time.time passes end.
		return EngineHost.RunUntil(() => Time.time > end);
	}

	[Fact]
	public void DelayedCallFiresAfterItsDelayAndMoveScaleRotateReachTheirTargetThenCallBackWithTheirParam()
	{
		GameObject box = new GameObject("box");
		float start = Time.time;
		Lua(@"local box = ...
			LeanTween.delayedCall(0.2, function() Got('called') end)
			LeanTween.move(box, {5, 6, 0}, 0.3):setOnComplete(Got, 'moved')
			LeanTween.scale(box, {x = 2, y = 3, z = 1}, 0.4):setOnComplete(Got, 'scaled')
			LeanTween.rotate(box, {x = 0, y = 0, z = 90}, 0.5):setOnComplete(Got, 'rotated')", box);

		Assert.True(EngineHost.RunUntil(() => Got() == "called"));
		// The 0.001 allows for float error in Time.time.
		Assert.True(Time.time - start > 0.2f - 0.001f);
		// Durations 0.3, 0.4 and 0.5 make the three completions arrive in that order.
		Assert.True(EngineHost.RunUntil(() => Got() == "called,moved,scaled,rotated"));
		Near(new Vector3(5f, 6f, 0f), box.transform.position);
		Near(new Vector3(2f, 3f, 1f), box.transform.localScale);
		Near(new Vector3(0f, 0f, 90f), box.transform.eulerAngles);
		Assert.Equal(0, LeanTween.tweensRunning);
	}

	[Fact]
	public void ValueTweenCallsBackWithTheValuesInBetweenAndAPingPongLoopComesBack()
	{
		GameObject box = new GameObject("box");
		Lua(@"local box = ...
			values = {}
			LeanTween.value(box, function(v) values[#values + 1] = v end, 0, 10, 0.3):setOnComplete(Got, 'valued')
			LeanTween.moveX(box, 4, 0.2):setLoopPingPong(1):setOnComplete(Got, 'back')", box);

		// Waits for the outward leg to reach x = 4 before waiting for the return to 0.
		Assert.True(EngineHost.RunUntil(() => box.transform.position.x > 3.999f));
		Assert.True(EngineHost.RunUntil(() => Got() == "valued,back"));
		Near(Vector3.zero, box.transform.position);
		object[] r = LuaScriptMgr.Instance.DoString(@"local rising = true
			for i = 2, #values do rising = rising and values[i] > values[i - 1] end
			return #values, values[1], values[#values], rising");
		Assert.True((double)r[0] > 2);
		// The first sample already lies strictly between 0 and 10, and the last equals 10 to four
		// decimals.
		Assert.InRange((double)r[1], 0.001, 9.999);
		Assert.Equal(10.0, (double)r[2], 4);
		Assert.Equal(true, r[3]);
	}

	// A table's fields pick the overload: colours keep their alpha, a Vector2 keeps z.
	[Fact]
	public void ColourAndVector2TablesReachTheirOverloads()
	{
		GameObject box = new GameObject("box");
		box.transform.position = new Vector3(0f, 0f, 5f);
		Lua(@"local box = ...
			LeanTween.value(box, {r = 1, g = 0, b = 0, a = 1}, {r = 1, g = 0, b = 0, a = 0.5}, 0.1):setOnUpdateColor(function(c) alpha = c.a end)
			LeanTween.value(box, function(v) z = tostring(v.z) end, {x = 0, y = 0}, {x = 1, y = 1}, 0.1)
			LeanTween.move(box, {x = 1, y = 2}, 0.1)", box);

		Assert.True(EngineHost.RunUntil(() => LeanTween.tweensRunning == 0));
		Near(new Vector3(1f, 2f, 5f), box.transform.position);
		Assert.Equal(new object[] { 0.5, "nil" }, LuaScriptMgr.Instance.DoString("return alpha, z"));
	}

	// Pause holds a tween, cancel stops it before its end, a tween whose object is destroyed goes too,
	// and releasing the game (F5) cancels the rest.
	[Fact]
	public void CancelStopsATweenBeforeItsEndAndReleasingTheGameCancelsTheRest()
	{
		GameObject box = new GameObject("box");
		GameObject doomed = new GameObject("doomed");
		Lua(@"local box, doomed = ...
			moving = LeanTween.moveX(box, 10, 1):setOnComplete(Got, 'moved').id
			LeanTween.scale(doomed, {x = 3, y = 3, z = 3}, 0.5):setOnComplete(Got, 'scaled')
			LeanTween.delayedCall(5, LuaHelper.Action(function() Got('called') end))", box, doomed);

		// Waits until the move is partway so pause and cancel act mid-tween.
		Assert.True(EngineHost.RunUntil(() => box.transform.position.x > 1f));
		UnityEngine.Object.Destroy(doomed);
		Lua("LeanTween.pause(moving)");
		float paused = box.transform.position.x;
		Assert.True(RunFor(0.2f));
		// Exact equality: a paused tween does not move at all over 0.2 s.
		Assert.Equal(paused, box.transform.position.x);
		Lua("LeanTween.resume(moving)");
		Assert.True(EngineHost.RunUntil(() => box.transform.position.x > paused + 1f));
		object[] r = Lua("LeanTween.cancel(moving) return LeanTween.isTweening(moving), LeanTween.descr(moving), LeanTween.tweensRunning");
		float stopped = box.transform.position.x;
		Assert.True(RunFor(1f));
		Assert.Equal(stopped, box.transform.position.x);
		Assert.True(stopped < 9f);
		// Only the 5 s delayed call is still running: the move was cancelled and the scale left
		// with its destroyed object.
		Assert.Equal(new object[] { false, null, 1.0 }, r);
		Assert.Equal("", Got());

		Input.PressKey(KeyCode.F5);
		Assert.True(EngineHost.RunUntil(() => GameObject.Find("Splash") != null, 100));
		// Releasing the game removed that remaining delayed call.
		Assert.Equal(0, LeanTween.tweensRunning);
	}
}
