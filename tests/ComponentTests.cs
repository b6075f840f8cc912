/*
 * Drives the game's components and managers through EngineHost frames, synthetic touches,
 * SendMessage calls and Lua chunks, then checks what they draw, send, store or report back. Each
 * test builds its GameObjects from scratch, and the constructor and Dispose reset EngineHost and
 * the Lua state around every test, so no scene objects or Lua globals carry over. Lua callbacks
 * report through the global Got function, which appends to the got table. The Got() helper joins
 * that table with commas, so one string assertion checks both the values and the order in which
 * they arrived.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests : IDisposable
{
    LuaScriptMgr lua { get { return LuaScriptMgr.Instance; } }

    public ComponentTests()
    {
        EngineHost.Reset();
        // A 1080x1920 portrait screen, so the stick and long-press positions below are measured
        // against a screen centre of (540, 960).
        Screen.width = 1080;
        Screen.height = 1920;
        // Got stringifies each value, so nil, numbers and booleans arrive as 'nil', '1' and
        // 'true', and the list starts empty for every test.
        lua.DoString("got = {} function Got(s) got[#got + 1] = tostring(s) end");
    }

    public void Dispose()
    {
        lua.Destroy();
        // The splash test sets this static flag to true, so it is put back here even when that
        // test stops before the splash clears it.
        LuaHelper.Close = false;
        EngineHost.Reset();
    }

    /// <summary>
    /// A value that itself contains a comma would count as two entries when the result is split on
    /// commas, as the count check in PlatformMessagesReachTheirLuaGlobals does.
    /// </summary>
    string Got() { return (string)lua.DoString("return table.concat(got, ',')")[0]; }

    static void Near(Vector3 expected, Vector3 actual)
    {
        // Compares the length of the difference vector, so the 0.001 tolerance covers all three
        // components together.
        Assert.True((expected - actual).magnitude < 0.001f, "expected " + expected + ", got " + actual);
    }

    /// <summary>
    /// Each call makes a new GameObject, so repeated calls with the same name give separate
    /// objects, as the tips loop relies on.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

    // The overlay shows the log lines LogMgr hands it; its buttons clear, push and close the socket.
    [Fact]
    public void DebugOverlayShowsTheLogAndItsButtonsWork()
    {
        // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint when
        // connecting.
        TcpListener server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        try
        {
            GameObject main = new GameObject("GameMain");
            // TickMgr and LogMgr are set up before the overlay is added, so the overlay starts
            // with both already in place.
            main.AddComponent<TickMgr>().Init();
            LogMgr.Inst.Init();
            GuiTextDebug overlay = main.AddComponent<GuiTextDebug>();
            Debug.Log("first line");
            // print joins its arguments with tabs and shows nil as text, and the overlay lists the
            // newest line first, which is why 'second' comes before 'first line'.
            lua.DoString("print('second', nil, 1)");
            EngineHost.Frame();
            Assert.StartsWith("Box:second\tnil\t1\nfirst line\n", GUI.Shown.Find(l => l.StartsWith("Box:")));
            GUI.Press("Clear");
            // After a clear the box is still drawn two frames later; only its presence is checked.
            EngineHost.RunFrames(2);
            Assert.Contains("Box:", GUI.Shown);

            // Emptying the notices first lets Assert.Single count only the notice that the Push
            // button makes.
            UMPushAndroid.ClearPush();
            GUI.Press("Push");
            EngineHost.Frame();
            UMPushAndroid.Notice n = Assert.Single(UMPushAndroid.notices);
            // The button schedules one repeating notice with a fixed title and content.
            Assert.Equal("铲屎官 好烦啊~~~~ True", n.title + " " + n.content + " " + n.isrepeat);

            Assert.True(NetMgr.Inst.Connect("127.0.0.1", ((IPEndPoint)server.LocalEndpoint).Port));
            Socket peer = server.AcceptSocket();
            GUI.Press("CloseSocket");
            // The bytes arrive on a later frame, so the test waits until at least six are
            // available before reading them into a six-byte buffer.
            Assert.True(EngineHost.RunUntil(() => peer.Available >= 6));
            byte[] got = new byte[6];
            peer.Receive(got);
            // Expected bytes: 0 and 4, then 10062 written high byte first (10062 >> 8 is 39 and
            // 10062 & 0xff is 78, since 39 * 256 + 78 = 10062), then 1.
            Assert.Equal(new byte[] { 0, 4, 0, 10062 >> 8, 10062 & 0xff, 1 }, got);

            lua.DoString("function OnAppFocusPauseStateChange(focus, pause) Got(tostring(focus) .. ' ' .. tostring(pause)) end");
            // This pause comes while isInit is still false, so it is not forwarded to Lua. The
            // expected list shows the state is still kept, because the later focus loss reports
            // pause as true.
            EngineHost.Pause(true);
            overlay.isInit = true;
            EngineHost.Focus(false);
            // Unpausing then reports focus false and pause false, which is the second entry.
            EngineHost.Pause(false);
            // With debugIsOn off, the next frame draws nothing at all.
            overlay.debugIsOn = false;
            EngineHost.Frame();
            Assert.Empty(GUI.Shown);
            Assert.Equal("false true,false false", Got());
        }
        finally
        {
            // NetMgr and LogMgr are static instances, so they are closed and released even when an
            // assertion fails, and the next test does not find the socket or the log hook still
            // set up.
            NetMgr net = NetMgr.Inst;
            net.Close();
            net.Release();
            LogMgr.Inst.Dispose();
            server.Stop();
        }
    }

    // GameMain in scene 1: its platform messages reach Lua, a long press at the top centre shows the
    // overlay and the fps, LoginOut goes back to level 0.
    [Fact]
    public void GameMainForwardsMessagesAndLongPressShowsTheFps()
    {
        TestEnv.Fresh();
        Assert.True(TestEnv.StartGame());
        // got and Got are defined again after the game start, so the list starts empty, and the
        // callback globals below replace whatever the game's scripts had set.
        lua.DoString(@"
            got = {} function Got(s) got[#got + 1] = tostring(s) end
            PlatformLoginFailCallBack = Got
            function PlatformGetAccountAndPasswordCallBack(a) Got('account ' .. a) end
            function PlatformSetLoginInfo(a) Got('info ' .. a) end
            function PlatformPayCallBack(a) Got('pay ' .. a) end
            function PlatformIsQQInstalledCallBack(a) Got('qq ' .. a) end
            function PlatformIsWXInstalledCallBack(a) Got('wx ' .. a) end
            function xiangCeEditCallBack(t) Got('photo ' .. t.width) end");
        GameObject main = GameObject.Find("GameMain");
        // Each entry is method:argument, split at the colon, so an argument such as 'a|p' reaches
        // Lua unchanged.
        foreach (string m in new[] { "MILoginFailCallBack:fail", "SetLoginAccountAndPassword:a|p", "SetLoginInfo:i", "PayCallBack:1", "IsQQInstalled:1", "IsWXInstalled:0" })
            main.SendMessage(m.Split(':')[0], m.Split(':')[1]);
        // A 3x2 texture is written as a PNG under the persistent path. SetPhoto loads it by file
        // name and hands xiangCeEditCallBack something whose width is 3, some frames later, hence
        // the RunUntil.
        Texture2D photo = new Texture2D(3, 2);
        File.WriteAllBytes(Path.Combine(TestEnv.Persistent, "photo.png"), photo.EncodeToPNG());
        main.SendMessage("SetPhoto", "photo.png");
        Assert.True(EngineHost.RunUntil(() => Got().EndsWith("photo 3")));
        // The full list checks the order: each SendMessage reaches Lua during its call, before the
        // photo answers.
        Assert.Equal("fail,account a|p,info i,pay 1,qq 1,wx 0,photo 3", Got());

        // Holds one touch at x 540, the middle of the 1080 width, and y 1880, which is 40 pixels
        // below the top of the 1920 height, for the given number of frames. It then reports
        // whether the fps label was drawn.
        Func<int, bool> hold = frames =>
        {
            for (int i = 0; i < frames; i++)
            {
                Input.SetTouches(new Touch(0, new Vector2(540, 1880), TouchPhase.Stationary));
                EngineHost.Frame();
            }
            return GUI.Shown.Exists(l => l.StartsWith("Label:fps: "));
        };
        // 100 held frames are not enough. The bare frame between the two holds sets no touch and
        // restarts the count, so the second 100 frames also fail, and only the 101st held frame in
        // a row shows the fps and the overlay box.
        Assert.False(hold(100));
        EngineHost.Frame();
        Assert.False(hold(100));
        Assert.True(hold(1));
        Assert.Contains(GUI.Shown, l => l.StartsWith("Box:"));

        // LoginOut leads back to level 0, where the Splash object must appear within the limit of
        // 10.
        main.SendMessage("LoginOut", "");
        Assert.True(EngineHost.RunUntil(() => GameObject.Find("Splash") != null, 10));
    }

    // The platform's messages reach their Lua globals; payments answer only through them.
    [Fact]
    public void PlatformMessagesReachTheirLuaGlobals()
    {
        // Each handler tags its argument, so the joined list shows which global each message
        // reached.
        lua.DoString(@"
            function PlatformCallBack(a) Got('cb ' .. a) end
            function PlatformTokenBack(a) Got('token ' .. a) end
            function PlatformGetWXResultBack(a) Got('wx ' .. a) end
            function OnBuyRet(a) Got('buy ' .. tostring(a)) end");
        GameObject android = Add<AndroidMgr>("AndroidMgr").gameObject;
        IosMgr ios = Add<IosMgr>("IosMgr");
        android.SendMessage("CallBack", "login");
        android.SendMessage("ShowSdkID", "id7");
        android.SendMessage("GetWXResult", "code1");
        ios.SendMessage("IosCallback", "ios");
        ios.SendMessage("StoreDeviceToken", "tok");
        // GoOnFail takes no argument and reaches OnBuyRet with 0, which is the 'buy 0' entry.
        ios.SendMessage("GoOnFail");
        ios.SendMessage("BuyRet", "ok");
        // StartPay adds nothing to the list. PayforSomething answers through OnBuyRet with its
        // second argument, 'gold'.
        SDKMgr.Inst.StartPay("order", "zone", "user", "6", false);
        SDKMgr.Inst.PayforSomething("pid", "gold");
        Assert.Equal("cb login,token id7,wx code1,cb ios,token tok,buy 0,buy ok,buy gold", Got());
        // StoreDeviceToken also keeps the token on the component itself.
        Assert.Equal("tok", ios.deviceToken);

        // With PlatformCallBack removed, the message is dropped without an error reaching the
        // test, and the list stays at eight entries.
        lua.DoString("PlatformCallBack = nil");
        android.SendMessage("CallBack", "dropped");
        Assert.Equal(8, Got().Split(',').Length);
    }

    // SDKMgr from Lua: Android calls answer defaults, pushes go to the push SDK, the bit helpers.
    [Fact]
    public void SdkManagerFromLua()
    {
        UMPushAndroid.ClearPush();
        // LocalPush splits its text at '|' into title, content and time, and its second argument
        // sets isrepeat. Worked values: rol(1,1) is 2. ror(1,1) moves bit 0 into the sign bit,
        // giving int.MinValue. rol(int.MinValue,1) wraps the sign bit round to 1. rShift(-1,1)
        // shifts in a zero, so 0xFFFFFFFF >> 1 is int.MaxValue. bxor(5,3) is 101 ^ 011 = 110,
        // which is 6.
        object[] r = lua.DoString(@"
            local sdk = SDKMgr.Inst
            sdk:LocalPush('title|body|2026-01-01 08:00:00', true)
            return sdk:GetPlatForm(), sdk:IsInstantalled(1), sdk:rol(1, 1), sdk:ror(1, 1), sdk:rol(-2147483648, 1),
                sdk:rShift(-1, 1), sdk:bxor(5, 3), pcall(sdk.LocalPush, sdk, 'only|two', false)");
        // Lua numbers come back as doubles. pcall is last in the return list, so its error text
        // follows the false, and r[..8] stops before that text.
        Assert.Equal(new object[] { 0.0, false, 2.0, (double)int.MinValue, 1.0, (double)int.MaxValue, 6.0, false }, r[..8]);
        UMPushAndroid.Notice n = Assert.Single(UMPushAndroid.notices);
        Assert.Equal(new[] { "title", "body", "2026-01-01 08:00:00" }, new[] { n.title, n.content, n.time });
        Assert.True(n.isrepeat && UMPushAndroid.enabled);
        // ClearPush is also reachable from Lua and empties the recorded notices.
        lua.DoString("SDKMgr.Inst:ClearPush()");
        Assert.Empty(UMPushAndroid.notices);
    }

    [Fact]
    public void PlatformAndDisconnectManagers()
    {
        // QuitProgram(true) does not quit; only QuitProgram(false) adds to Application.QuitCount.
        PlatFormMgr.Inst.QuitProgram(true);
        Assert.Equal(0, Application.QuitCount);
        PlatFormMgr.Inst.QuitProgram(false);
        Assert.Equal(1, Application.QuitCount);
        // Init resets DisconnectFlag from true to false. pcall(DisconnectMgr.New) is not last in
        // the list, so Lua keeps only its false and drops the error text, which leaves exactly
        // four values.
        object[] r = lua.DoString(@"
            local d = DisconnectMgr.Inst
            d.DisconnectFlag = true
            local before = d.DisconnectFlag
            d:Init()
            return before, d.DisconnectFlag, pcall(DisconnectMgr.New), PlatFormMgr.Inst:CheckCellphoneType()");
        Assert.Equal(new object[] { true, false, false, true }, r);
    }

    // An underline sized to its text, letters spread around their anchor.
    [Fact]
    public void UnderlineAndLetterSpacingFollowTheText()
    {
        Text text = Add<Text>("Label");
        text.fontSize = 20;
        text.text = "abc";
        Image line = Add<Image>("Underline");
        // The underline takes its size from textGo's text when a frame runs, so the text is set up
        // first.
        TextUnderline underline = line.gameObject.AddComponent<TextUnderline>();
        underline.textGo = text.gameObject;
        underline.height = 3;
        underline.yDeviation = -12;
        underline.color = Color.red;
        EngineHost.Frame();
        // Width 30 is the text's width for 'abc' at size 20, and height 3 comes from the height
        // field. The y position is yDeviation, and the colour is passed on to the Image.
        Assert.Equal(new Vector2(30, 3), line.rectTransform.sizeDelta);
        Near(new Vector3(0, -12, 0), line.transform.localPosition);
        Assert.Equal(Color.red, line.color);

        // Each character owns four vertices, so indices 0, 4, 8, 12 and 16 are a, b, the line
        // break, c and d. c and d get the same x as a and b, so each line is spread about the
        // centre anchor on its own.
        text.text = "ab\ncd";
        text.alignment = TextAnchor.UpperCenter;
        text.gameObject.AddComponent<LetterSpacing>().spacing = 50;
        List<UIVertex> v = text.vertices;
        Assert.Equal(new float[] { -5, 15, 20, -5, 15 }, new[] { v[0].position.x, v[4].position.x, v[8].position.x, v[12].position.x, v[16].position.x });
    }

    // The stick's output inside and past its radius, and its release.
    [Fact]
    public void StickFollowsTheLeftHalfTouch()
    {
        Add<Camera>("UICamera");
        RectTransform root = Add<Canvas>("Canvas").GetComponent<RectTransform>();
        // The area and the knob are named Stick and Stick_Button and sit under the canvas that
        // holds the controller, with the knob a child of the area.
        Image area = Add<Image>("Stick", root);
        Image knob = Add<Image>("Stick_Button", area.transform);
        StickController stick = root.gameObject.AddComponent<StickController>();
        Func<float, float, Vector3> touch = (x, y) =>
        {
            // Touch 0 sits on the right half (x 900 of 1080) and is ignored, while touch 1 on the
            // left half drives the stick. Returns the stick's x and y and the area's alpha.
            Input.SetTouches(new Touch(0, new Vector2(900, 100), TouchPhase.Moved), new Touch(1, new Vector2(x, y), TouchPhase.Moved));
            EngineHost.Frame();
            return new Vector3(stick.x, stick.y, area.color.a);
        };
        // The first touch places the area under the finger with zero output: (200, 500) minus the
        // screen centre (540, 960) is (-340, -460).
        Near(new Vector3(0, 0, 1), touch(200, 500));
        Near(new Vector3(-340, -460, 0), area.transform.localPosition);
        // 15 pixels to the right gives 0.5, so the radius is 30 pixels.
        Near(new Vector3(0.5f, 0, 1), touch(215, 500));
        // 60 pixels to the right is past the radius. The output clamps at 1, the knob stops at 30,
        // and the area is dragged by the remaining 30, from -340 to -310.
        Near(new Vector3(1, 0, 1), touch(260, 500));
        Near(new Vector3(-310, -460, 0), area.transform.localPosition);
        Near(new Vector3(30, 0, 0), knob.transform.localPosition);
        // A frame with no touches releases the stick: the output goes back to zero, the knob to
        // half alpha and the area to the centre.
        EngineHost.Frame();
        Near(new Vector3(0, 0, 0.5f), new Vector3(stick.x, stick.y, knob.color.a));
        Near(Vector3.zero, area.transform.localPosition);
    }

    [Fact]
    public void ScrollListShowsOnlyTheRowsNearTheView()
    {
        // The optimiser's rows are the Grid's children, and each row's first child is what gets
        // switched on or off.
        ScrollRect scroll = Add<ScrollRect>("Scroll");
        scroll.gameObject.AddComponent<ScrollViewOptim>();
        Transform grid = new GameObject("Grid").transform;
        grid.SetParent(scroll.transform);
        for (int i = 0; i < 6; i++)
        {
            Transform row = new GameObject("Row" + i).transform;
            row.SetParent(grid);
            new GameObject("Item").transform.SetParent(row);
        }
        // One frame lets the optimiser set itself up before any positions are fed in.
        EngineHost.Frame();
        Func<Vector2, string> shown = pos =>
        {
            // The position goes straight to onValueChanged, so the result depends only on the
            // value passed and not on any drag.
            scroll.onValueChanged.Invoke(pos);
            string s = "";
            foreach (Transform row in grid) s += row.GetChild(0).gameObject.activeSelf ? "1" : "0";
            return s;
        };
        // Each character of the result is one row in order, with 1 for an active item. At y -0.5
        // the first two rows are hidden, and at y 3 the last two are.
        Assert.Equal("001111", shown(new Vector2(0, -0.5f)));
        Assert.Equal("111100", shown(new Vector2(0, 3)));
    }

    [Fact]
    public void ToggleAndInputFieldListenersCallLua()
    {
        Toggle toggle = Add<Toggle>("Sound");
        InputField field = Add<InputField>("Name");
        // The second AddInputFieldListener call passes nil, and the expected list shows that the
        // earlier listener still fires.
        lua.DoString(@"
            function Hook(t, f)
                UIUtil.AddToggleListener(t, function(who, on) Got(who.name .. ' ' .. tostring(on)) end)
                UIUtil.AddInputFieldListener(f, function(who, s) Got(who.name .. ' ' .. s) end)
                UIUtil.AddInputFieldListener(f, nil)
            end");
        // Hook is called from C# with the components themselves, so the Lua listeners receive
        // those objects and can read their names.
        lua.GetLuaFunction("Hook").Call(toggle, field);
        // Setting isOn fires the toggle's listener with the new value.
        toggle.isOn = true;
        // onEndEdit is invoked directly with the final text.
        field.onEndEdit.Invoke("kitty");
        Assert.Equal("Sound true,Name kitty", Got());
    }

    [Fact]
    public void TipsShowALineOfThePackagedTips()
    {
        // Fresh puts the packaged files in place, including the tips file read below.
        TestEnv.Fresh();
        string file = File.ReadAllText(Path.Combine(TestEnv.Streaming, "Resources/Android/TipsText.txt"));
        // Sixteen seeds pick different lines. Each pass adds a new Tips object, so the earlier
        // ones stay in the scene.
        for (int seed = 0; seed < 16; seed++)
        {
            UnityEngine.Random.seed = seed;
            Text tips = Add<Text>("Tips");
            tips.gameObject.AddComponent<TipsText>();
            EngineHost.Frame();
            Assert.NotEmpty(tips.text);
            // A newline is added to both sides, so the last line of the file also matches and the
            // text must end where a line of the file ends.
            Assert.Contains(tips.text + "\n", file + "\n");
        }
    }

    [Fact]
    public void KeyboardInputIsKeptWhenDone()
    {
        // A unique temp folder serves as persistentDataPath, so saved values start empty and are
        // removed afterwards.
        string dir = Path.Combine(Path.GetTempPath(), "components-" + Guid.NewGuid().ToString("N"));
        Application.persistentDataPath = dir;
        try
        {
            InputController input = Add<InputController>("Chat");
            // Opens the keyboard; TouchScreenKeyboard.last is the keyboard it opened.
            input.OnClickDuihua();
            TouchScreenKeyboard.last.text = "hi";
            // While typing, the text reaches inputStr each frame but nothing is saved yet, and
            // GetString answers empty for the unsaved key.
            EngineHost.Frame();
            Assert.Equal("hi", input.inputStr);
            Assert.Equal("", PlayerPrefs.GetString("GameChatInfo"));
            TouchScreenKeyboard.last.text = "hi there";
            // Once done is set, the next frame stores the final text under GameChatInfo.
            TouchScreenKeyboard.last.done = true;
            EngineHost.Frame();
            Assert.Equal("hi there", PlayerPrefs.GetString("GameChatInfo"));
        }
        finally
        {
            // The path is reset before the folder is deleted, so nothing later writes into the
            // removed folder.
            Application.persistentDataPath = null;
            Directory.Delete(dir, true);
        }
    }

    // Scene 0: the warning panel goes after splashTime, level 1 loads after the word time.
    [Fact]
    public void SplashLoadsLevelOneAndBackgroundIsChosen()
    {
        // The host counts level 1's loads, so the test sees when Splash asks for the level and how
        // often.
        int loaded = 0;
        EngineHost.RegisterLevel(1, () => loaded++);
        GameObject panel = new GameObject("Panel");
        panel.transform.SetParent(new GameObject("Canvas").transform);
        Add<Splash>("Splash");
        SwitchBg bg = Add<SwitchBg>("Bg");
        bg.csgGo = new GameObject("csg");
        bg.mmgjGo = new GameObject("mmgj");
        // csgActive chooses csg over mmgj. Both start as children of Bg in the order csg, mmgj.
        bg.csgActive = true;
        bg.csgGo.transform.SetParent(bg.transform);
        bg.mmgjGo.transform.SetParent(bg.transform);
        // Close is set before the first frame, and the splash must clear it by the time level 1
        // loads.
        LuaHelper.Close = true;
        Assert.True(EngineHost.RunUntil(() => !panel.activeSelf, 20));
        Assert.Equal(0, loaded);
        // csg is shown and mmgj hidden, and csg has moved from sibling index 0 to 1, behind mmgj.
        Assert.Equal(new[] { true, false, true }, new[] { bg.csgGo.activeSelf, bg.mmgjGo.activeSelf, bg.csgGo.transform.GetSiblingIndex() == 1 });
        // Level 1 loads once, within a further limit of 5, after the panel has gone.
        Assert.True(EngineHost.RunUntil(() => loaded == 1, 5));
        Assert.False(LuaHelper.Close);
    }

    // A curve lands on its target and calls back once; a thrown label fades and calls back.
    [Fact]
    public void CurvesLandAndCallBack()
    {
        // A fixed seed makes the first curve's random nudge repeatable.
        UnityEngine.Random.seed = 7;
        Curve curve = Add<Curve>("Coin");
        curve.to = new Vector3(4, 2, 0);
        int calls = 0;
        // The callback receives the curve's own GameObject.
        curve.AddCallback(o => { Assert.Same(curve.gameObject, o); calls++; });
        EngineHost.RunFrames(5);
        Assert.Equal(0, calls);
        // By frame 65 the curve sits on its target and has called back exactly once.
        EngineHost.RunFrames(60);
        Near(new Vector3(4, 2, 0), curve.transform.position);
        Assert.Equal(1, calls);
        // Whatever the nudge and the angle, each curve lands and calls back.
        int landed = 0;
        for (int i = 0; i < 20; i++)
        {
            Curve c = Add<Curve>("Coin" + i);
            // Targets run from x -10 to 9 at height 3.
            c.to = new Vector3(i - 10, 3, 0);
            c.AddCallback(o => landed++);
        }
        EngineHost.RunFrames(60);
        Assert.Equal(20, landed);

        Text text = Add<Text>("Score");
        CurveMove move = text.gameObject.AddComponent<CurveMove>();
        // With needRandom off, the throw uses inSpeed exactly as given.
        move.needRandom = false;
        move.inSpeed = new Vector3(0, 12, 0);
        move.time = 0.5f;
        int ends = 0;
        move.AddCallback(o => ends++);
        // 15 frames reach the end of the 0.5 throw. The third argument of the check below compares
        // to two decimal places.
        EngineHost.RunFrames(15);
        // Thrown up at 12 and pulled at -30: 12*0.5 - 30*0.5*0.5/2 = 2.25 at the end of the throw.
        Assert.Equal(2.25f, text.transform.localPosition.y, 2);
        EngineHost.RunFrames(5);
        // Five frames later the label is partly faded but has not called back yet.
        Assert.InRange(text.color.a, 0.3f, 0.6f);
        Assert.Equal(0, ends);
        EngineHost.RunFrames(10);
        Assert.True(ends > 0);
        // Init puts the alpha back to 1 at once.
        move.Init();
        Assert.Equal(1f, text.color.a);
    }

    [Fact]
    public void BezierMoveRunsACopyAlongTheCurve()
    {
        // Start sits under Panel at its origin, while F, S and End stay at the scene root, so
        // their local positions are their world positions.
        Transform parent = new GameObject("Panel").transform;
        Button button = Add<Button>("Button");
        BezierMove bezier = Add<BezierMove>("Mover");
        bezier.startGo = new GameObject("Start");
        bezier.fGO = new GameObject("F");
        bezier.sGO = new GameObject("S");
        bezier.endGo = new GameObject("End");
        bezier.startGo.transform.SetParent(parent);
        bezier.startGo.transform.localPosition = new Vector3(0, 0, 0);
        bezier.fGO.transform.localPosition = new Vector3(0, 4, 0);
        bezier.sGO.transform.localPosition = new Vector3(4, 4, 0);
        bezier.endGo.transform.localPosition = new Vector3(4, 0, 0);
        EngineHost.Frame();
        // The click makes a copy of Start under Panel, which is found by the name Start(Clone).
        button.onClick.Invoke();
        EngineHost.RunFrames(25);
        Transform copy = parent.FindChild("Start(Clone)");
        // With points (0,0), (0,4), (4,4) and (4,0), a cubic Bézier has y = 12t(1-t), which is 3
        // at the midpoint, so 25 frames in the copy is above 1.
        Assert.True(copy.localPosition.y > 1);
        EngineHost.RunFrames(30);
        // After 55 frames the copy rests on End.
        Near(new Vector3(4, 0, 0), copy.localPosition);
        button.onClick.Invoke();
        EngineHost.Frame();
        // After a second click Panel still holds two children: Start and one copy.
        Assert.Equal(2, parent.childCount);
    }

    // The follow cameras after some frames.
    [Fact]
    public void CamerasFollowTheirTargets()
    {
        // The target stands at (5, 0, 10) facing +x, which is yaw 90.
        Transform target = new GameObject("Hero").transform;
        target.position = new Vector3(5, 0, 10);
        target.eulerAngles = new Vector3(0, 90, 0);
        CameraFollowTaget follow = Add<CameraFollowTaget>("FollowCam");
        follow.transform.position = new Vector3(0, 3, -5);
        follow.target = target;
        follow.offset = new Vector3(0, 1, 0);
        CameraSmoothFollow smooth = Add<CameraSmoothFollow>("SmoothCam");
        smooth.target = target;
        FaceTargetOb face = Add<FaceTargetOb>("Face");
        face.SetTarget(target.gameObject);
        AutoRoate fan = Add<AutoRoate>("Fan");
        // speedZ is 2 per frame, so 300 frames turn 600 degrees, which reads 240 after wrapping at
        // 360.
        fan.speedZ = 2;
        Float balloon = Add<Float>("Balloon");
        float highest = 0;
        for (int i = 0; i < 300; i++)
        {
            EngineHost.Frame();
            highest = Mathf.Max(highest, balloon.transform.localPosition.y);
        }
        Assert.Equal(240, fan.transform.localEulerAngles.z, 1);
        Assert.InRange(highest, 14.3f, 14.6f);
        // The follow camera takes the target's x and keeps its own y and z, giving (5, 3, -5).
        Near(new Vector3(5, 3, -5), follow.transform.position);
        Near(new Vector3(0, 1, 15).normalized, follow.transform.forward);
        // The smooth camera sits 10 behind the target along its facing and 5 up: (5 - 10, 0 + 5,
        // 10) = (-5, 5, 10). It looks along (10, -5, 0), which normalises to the direction of (1,
        // -0.5, 0).
        Near(new Vector3(-5, 5, 10), smooth.transform.position);
        Near(new Vector3(1, -0.5f, 0).normalized, smooth.transform.forward);
        Assert.Equal(target.rotation, face.transform.rotation);

        // With followtarget on, it looks at the target plus offset: (5, 1, 10) - (5, 3, -5) = (0,
        // -2, 15).
        follow.followtarget = true;
        EngineHost.Frame();
        Near(new Vector3(0, -2, 15).normalized, follow.transform.forward);
    }

    [Fact]
    public void CameraFovLabelsCloudsAndSound()
    {
        Camera cam = Add<Camera>("Main Camera");
        // CameraScale sets the field of view on the first frame to 60 * 1365 / 1024, about 79.98.
        cam.gameObject.AddComponent<CameraScale>();
        Camera ui = Add<Camera>("UICamera");
        ui.transform.position = new Vector3(100, 0, -10);
        TextMgr label = Add<TextMgr>("Name");
        GameObject hero = new GameObject("Hero");
        hero.transform.position = new Vector3(0, 0, 10);
        // The label follows the hero shifted by (0, 1, 0), seen through the main camera and placed
        // for the UI camera, which sits at x 100.
        label.SetTarget(hero, ui, cam, new Vector3(0, 1, 0));
        CloudFlow cloud = Add<CloudFlow>("Cloud");
        // Gives the cloud a renderer with a material whose texture offset it moves, reaching 0.2
        // along x after 60 frames.
        cloud.gameObject.AddComponent<Renderer>().sharedMaterial = new Material(null);
        AudioSourceEvent sound = Add<AudioSource>("Voice").gameObject.AddComponent<AudioSourceEvent>();
        AudioSource source = sound.GetComponent<AudioSource>();
        // A one-second clip at 100 samples per second, recorded from the host microphone, gives
        // the source something to play.
        source.clip = Microphone.Start(null, false, 1, 100);
        Microphone.End(null);
        source.Play();
        string events = "";
        sound.AddStartEvent(o => events += "start ");
        sound.AddEndEvent(o => events += "end ");
        // The start event fires on the first frame, and the end event has fired by frame 60, after
        // the one-second clip has played.
        EngineHost.Frame();
        Assert.Equal(60 * 1365f / 1024, cam.fieldOfView, 3);
        Near(new Vector3(100, 1, 0), label.transform.position);
        Assert.Equal("start ", events);
        EngineHost.RunFrames(59);
        Assert.Equal(0.2f, cloud.GetComponent<Renderer>().material.mainTextureOffset.x, 3);
        Assert.Equal("start end ", events);
    }

    // Trigger events the host sends reach the Lua listener of their type until it is removed.
    [Fact]
    public void TriggerEventsReachTheLuaListener()
    {
        PhysicTriggerListener listener = Add<PhysicTriggerListener>("Ball");
        Collider2D wall = Add<Collider2D>("Wall");
        // The exit handler raises a Lua error. The test carries on, so the error does not reach
        // the sender, and it adds nothing to the list.
        lua.DoString(@"
            function Listen(l)
                l:AddListener2D('enter', LuaHelper.PhysicTriggerAction2D(function(c) Got('enter ' .. c.name) end))
                l:AddListener2D('exit', LuaHelper.PhysicTriggerAction2D(function(c) error('boom') end))
            end");
        lua.GetLuaFunction("Listen").Call(listener);
        listener.SendMessage("OnTriggerEnter2D", wall);
        listener.SendMessage("OnTriggerExit2D", wall);
        // Removing the 'enter' type stops the next enter from reaching Lua, which leaves only the
        // first entry.
        lua.DoString("function Unlisten(l) l:RemoveListenerType('enter') end");
        lua.GetLuaFunction("Unlisten").Call(listener);
        listener.SendMessage("OnTriggerEnter2D", wall);
        Assert.Equal("enter Wall", Got());
    }
}
