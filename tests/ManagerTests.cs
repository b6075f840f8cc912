using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using LuaInterface;
using UnityEngine;
using Xunit;

public class ManagerTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own uniquely named
    /// folder.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "mgr" + Guid.NewGuid().ToString("N"));
    readonly TickMgr tick;

    class Ev : IEvent
    {
        public string Type { get; set; }
    }

    public ManagerTests()
    {
        EngineHost.Reset();
        Directory.CreateDirectory(dir);
        // ImageMgr saves under this path, which is why the image test looks for dir/head.png.
        Application.persistentDataPath = dir;
        tick = new GameObject("GameMain").AddComponent<TickMgr>();
        tick.Init();
    }

    public void Dispose()
    {
        Application.persistentDataPath = null;
        Application.streamingAssetsPath = null;
        ResetPathMgr();
        Directory.Delete(dir, true);
    }

    [Fact]
    public void SavedFileReadsBackAndHashesAsMd5sum()
    {
        // Neither Resources nor Android exists yet, so SaveFile has to create the missing folders,
        // as it does for dir/b below.
        string path = dir + "/Resources/Android/a.txt";
        Assert.True(FileMgr.Inst.SaveFile(path, "hello\n"));
        Assert.Equal("hello\n", FileMgr.Inst.ReadFile(path));
        // PathMgr.WriteableLoadPath is "file:///" + an absolute path.
        Assert.Equal("hello\n", FileMgr.Inst.ReadFile(PathMgr.header + path));
        // This is the md5sum of the six bytes of hello plus a newline, as lower-case hex.
        Assert.Equal("b1946ac92492d2347c6235b4d2611184", FileMgr.Inst.GetFileHash(path));
        Assert.True(FileMgr.Inst.SaveFile(dir + "/b/c.bin", new byte[] { 1, 2, 3 }));
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(dir + "/b/c.bin"));
    }

    [Fact]
    public void MissingFileReadsEmptyAndUnwritablePathFails()
    {
        // A missing file gives an empty string rather than an exception, both for reading and for
        // hashing.
        Assert.Equal("", FileMgr.Inst.ReadFile(dir + "/none.txt"));
        Assert.Equal("", FileMgr.Inst.GetFileHash(dir + "/none.txt"));
        File.WriteAllText(dir + "/file", "");
        // The plain file named file blocks a folder of that name, so SaveFile reports false
        // instead of throwing.
        Assert.False(FileMgr.Inst.SaveFile(dir + "/file/under.txt", "x"));
    }

    // A bundle as the stand-in reads one: a zip of one entry.
    internal static void Zip(string file, string entry, byte[] data)
    {
        // ZipFile.Open in Create mode needs a file that does not yet exist, and each test's own
        // folder keeps paths from clashing.
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
        using (Stream w = zip.CreateEntry(entry).Open())
            w.Write(data);
    }

    static void ResetPathMgr()
    {
        // The private static _inst is set to null so the next PathMgr.Inst is built again and
        // reads the paths now set.
        typeof(PathMgr).GetField("_inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        LoadMgr.Destroy();
    }

    // PathMgr reads streamingAssetsPath once; each test starts it on its own folder.
    void UseStreamingAssets()
    {
        Application.streamingAssetsPath = dir;
        Directory.CreateDirectory(dir + "/Config");
        File.WriteAllText(dir + "/Config/ServerCfg.txt", "res|127.0.0.1:1|app|127.0.0.1|port|1|use|127.0.0.1:1");
        ResetPathMgr();
        // The reset has destroyed LoadMgr, so it is set up again here with the test's TickMgr.
        LoadMgr.Inst.Init(tick);
    }

    [Fact]
    public void FontAndLuaBundleLoadThroughLoadMgr()
    {
        UseStreamingAssets();
        // The font entries are empty, yet loading them still yields Font objects below.
        Zip(dir + "/Resources/Android/Font/fzzy.assetbundle", "fzzy.ttf", new byte[0]);
        Zip(dir + "/Resources/Android/Font/hkhb.assetbundle", "hkhb.ttf", new byte[0]);
        Zip(dir + "/Resources/Android/Scripts/Lua.assetbundle", "LuaMain.lua", System.Text.Encoding.UTF8.GetBytes("x = 1"));
        List<string> order = new List<string>();
        AssetBundle lua = null;

        // The second font is requested from inside the first one's callback, so the order list
        // shows that fzzy finishes before hkhb starts.
        LoadMgr.Inst.LoadFont("fzzy", () => { order.Add("fzzy"); LoadMgr.Inst.LoadFont("hkhb", () => order.Add("hkhb")); });
        LoadMgr.Inst.LoadLuaPack("Scripts/Lua.assetbundle", b => lua = b);
        // The assertion fails if RunUntil gives up before both fonts and the Lua pack have called
        // back.
        Assert.True(EngineHost.RunUntil(() => order.Count == 2 && lua != null));

        Assert.Equal(new[] { "fzzy", "hkhb" }, order);
        Assert.IsType<Font>(LoadMgr.Inst.fontArray[0].assetBundle.Load("fzzy"));
        Assert.IsType<Font>(LoadMgr.Inst.fontArray[1].assetBundle.Load("hkhb"));
        // LoadMgr keeps the Lua pack in LuaBundle as the same AssetBundle it passed to the
        // callback.
        Assert.Same(lua, LoadMgr.Inst.LuaBundle.assetBundle);
        Assert.Equal("x = 1", ((TextAsset)lua.Load("LuaMain.lua")).text);
    }

    [Fact]
    public void MissingBundlesCallBackWithNothing()
    {
        UseStreamingAssets();
        bool luaDone = false, dlgDone = false;
        AssetBundle lua = new AssetBundle();
        // Both results start non-null, so the null checks below prove that the callbacks really
        // delivered null.
        UnityEngine.Object dlg = lua;
        List<string> errors = new List<string>();
        LogMgr.Inst.Init();
        LogMgr.Inst.RegisterErrorCallback(errors.Add);

        LoadMgr.Inst.LoadLuaPack("Scripts/None.assetbundle", b => { lua = b; luaDone = true; });
        LoadMgr.Inst.LoadDlg("None", o => { dlg = o; dlgDone = true; });
        // The wait includes two logged errors, one for each missing bundle, and the first one
        // names the Lua pack.
        Assert.True(EngineHost.RunUntil(() => luaDone && dlgDone && errors.Count == 2));

        Assert.Null(lua);
        Assert.Null(dlg);
        Assert.Null(LoadMgr.Inst.LuaBundle);
        Assert.Contains("Scripts/None.assetbundle", errors[0]);
        // Disposing LogMgr unhooks its callbacks before the next test.
        LogMgr.Inst.Dispose();
    }

    [Fact]
    public void LogLinesReachCallbacksOnTheMainThreadAndErrorsTheErrorCallback()
    {
        List<string> lines = new List<string>(), errors = new List<string>();
        List<int> threads = new List<int>();
        // Each delivered line also records the thread it was delivered on.
        Action<string> onLine = s => { lines.Add(s); threads.Add(Thread.CurrentThread.ManagedThreadId); };
        LogMgr.Inst.Init();
        LogMgr.Inst.AddCallback(onLine);
        LogMgr.Inst.RegisterErrorCallback(errors.Add);

        Debug.Log("main line");
        Thread t = new Thread(() => Debug.Log("thread line"));
        t.Start();
        t.Join();
        Debug.LogError("boom");
        LogMgr.Inst.OnScriptException("lua error");
        // Nothing has reached the callbacks yet, because lines are handed on only when a frame
        // runs.
        Assert.Empty(lines);
        EngineHost.RunFrames(1);

        Assert.Contains("main line", lines);
        Assert.Contains("thread line", lines);
        // Even the line logged from the other thread is delivered on the test's own thread.
        Assert.All(threads, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));
        Assert.Equal(2, errors.Count);
        // The error text starts with the message followed by a newline, and the script exception
        // becomes the second error.
        Assert.StartsWith("boom\n", errors[0]);
        Assert.StartsWith("lua error", errors[1]);

        LogMgr.Inst.RemoveCallBack(onLine);
        Debug.Log("after");
        EngineHost.RunFrames(1);
        // After RemoveCallBack, lines logged later no longer reach onLine.
        Assert.DoesNotContain("after", lines);
        LogMgr.Inst.Dispose();
    }

    [Fact]
    public void ImageSavedAndLoadedBack()
    {
        Texture2D tex = new Texture2D(4, 2);
        tex.SetPixel(1, 0, Color.red);
        // Pixel (1,0) is set to red so the reload can check that colours survive saving as a PNG.
        tex.Apply();
        Sprite sprite = Sprite.Create(tex, new Rect(0, 0, 4, 2), new Vector2(0.5f, 0.5f));
        ImageMgr.Inst.Init(tick);
        UnityEngine.Object saved = null, loaded = null;
        bool missingDone = false;
        UnityEngine.Object missing = tex;

        ImageMgr.Inst.SaveImage(sprite, "head.png", o => saved = o);
        Assert.True(EngineHost.RunUntil(() => saved != null));
        Assert.True(File.Exists(dir + "/head.png"));
        ImageMgr.Inst.LoadImage("head.png", 4, 2, o => loaded = o);
        // A missing image calls back with null, and missing starts as tex so the later null check
        // shows the callback ran.
        ImageMgr.Inst.LoadImage("none.png", 4, 2, o => { missing = o; missingDone = true; });
        Assert.True(EngineHost.RunUntil(() => loaded != null && missingDone));

        // The loaded object is a Sprite whose texture keeps the 4-pixel width and the red pixel.
        Texture2D back = ((Sprite)loaded).texture;
        Assert.Equal(4, back.width);
        Assert.Equal(Color.red, back.GetPixel(1, 0));
        Assert.Null(missing);
    }

    [Fact]
    public void VolumeIsThePeakOfTheLatestSamples()
    {
        MicPhoneMgr mic = MicPhoneMgr.Inst;
        mic.Start();
        Microphone.AddSamples(new float[100]);
        EngineHost.RunFrames(1);
        // One hundred silent samples give a volume of 0.
        Assert.Equal(0f, mic.Volume);

        float[] samples = new float[300];
        samples[10] = 0.9f;
        samples[250] = -0.5f;
        samples[260] = 0.25f;
        Microphone.AddSamples(samples);
        EngineHost.RunFrames(1);
        // The spike of 0.9 at index 10 is no longer counted, while the -0.5 at index 250 is, and
        // as a magnitude it beats 0.25. The window therefore reaches back at least 50 samples from
        // the end but fewer than 290.
        Assert.Equal(0.5f, mic.Volume);

        mic.End();
        Assert.Equal(0f, mic.Volume);
        // End resets the volume and takes the microphone off the tick list.
        Assert.False(tick.Contains(mic));
    }

    [Fact]
    public void BaseViewFindsShowsAndDispatches()
    {
        GameObject root = new GameObject("View");
        GameObject btn = new GameObject("Btn"), panel = new GameObject("Panel"), inner = new GameObject("Btn");
        GameObject item1 = new GameObject("item1"), item2 = new GameObject("item2");
        foreach (GameObject go in new[] { panel, btn, item1, item2 })
            go.transform.SetParent(root.transform);
        inner.transform.SetParent(panel.transform);
        BaseView view = root.AddComponent<BaseView>();

        // A plain name finds a direct child, so the Btn under Panel is not returned, and a bar
        // separates path steps.
        Assert.Same(btn, view.Find("Btn"));
        Assert.Same(inner, view.Find("Panel|Btn"));
        Assert.Null(view.Find("Missing"));
        AudioSource found = view.Find<AudioSource>("Panel|Btn");
        Assert.Same(inner, found.gameObject);
        // The object had no AudioSource, so Find<T> added one, and the second call returns that
        // same component instead of adding another.
        Assert.Same(found, view.Find<AudioSource>("Panel|Btn"));
        Assert.Null(view.Find<AudioSource>("Missing"));
        // The name prefix is joined with each index from 1 to 3 inclusive, and item3 does not
        // exist, so it gives null.
        Assert.Equal(new[] { item1, item2, null }, view.Find("item", 1, 3));
        Assert.Equal(new[] { btn, panel }, view.Find("Btn", "Panel"));

        view.Show();
        Assert.True(view.isShowing);
        Assert.True(root.activeSelf);
        view.Show(false);
        Assert.False(root.activeSelf);
        view.Show();
        Assert.True(root.activeSelf);

        List<string> got = new List<string>();
        Action<IEvent> a = e => got.Add("a:" + e.Type), b = e => got.Add("b:" + e.Type);
        view.AddEventListener("click", a);
        // Adding a twice still gets it called only once per dispatch.
        view.AddEventListener("click", a);
        view.AddEventListener("click", b);
        view.DispatchEvent(new Ev { Type = "click" });
        view.DispatchEvent(new Ev { Type = "other" });
        view.RemoveEventListener("click", a);
        view.DispatchEvent(new Ev { Type = "click" });
        view.RemoveListeners("click");
        view.DispatchEvent(new Ev { Type = "click" });
        // The other event type reaches nobody, the removal of a leaves only b, and RemoveListeners
        // clears click entirely.
        Assert.Equal(new[] { "a:click", "b:click", "b:click" }, got);
    }

    [Fact]
    public void ManagersAreReachedFromLuaThroughTheirWraps()
    {
        LuaScriptMgr lua = LuaScriptMgr.Instance;
        // The finally block stops the microphone, disposes LogMgr and destroys Lua even when an
        // assertion fails.
        try
        {
            LuaHelper.Close = false;
            UseStreamingAssets();
            Zip(dir + "/Resources/Android/Font/fzzy.assetbundle", "fzzy.ttf", new byte[0]);
            LogMgr.Inst.Init();
            MicPhoneMgr.Inst.Start();
            Microphone.AddSamples(new float[200]);
            // Two hundred zeros followed by one 0.75 make the peak 0.75 once Update is called from
            // Lua.
            Microphone.AddSamples(new float[] { 0.75f });
            object[] r = lua.DoString(@"
                local path = '" + dir + @"/lua/a.txt'
                local f = FileMgr.Inst
                local ok = f:SaveFile(path, 'hello\n')
                MicPhoneMgr.Inst:Update(1, 0.02)
                LogMgr.Inst:RegisterErrorCallback(LuaHelper.ClientErrorCollectCallBack(function(e) luaError = e end))
                LogMgr.Inst:OnScriptException('bad call')
                LoadMgr.Inst:LoadFont('fzzy', LuaHelper.Action(function() fontDone = true end))
                return ok, f:ReadFile(path), f:GetFileHash(path), f:ReadFile(path .. '.none'), MicPhoneMgr.Inst.Volume, ImageMgr.Inst ~= nil");
            Assert.Equal(true, r[0]);
            Assert.Equal("hello\n", r[1]);
            Assert.Equal("b1946ac92492d2347c6235b4d2611184", r[2]);
            Assert.Equal("", r[3]);
            Assert.Equal(0.75, (double)r[4]);
            Assert.Equal(true, r[5]);
            // The font callback sets a Lua global, so each frame asks Lua whether fontDone is true
            // yet.
            Assert.True(EngineHost.RunUntil(() => true.Equals(lua.DoString("return fontDone")[0])));
            Assert.NotNull(LoadMgr.Inst.fontArray[0].assetBundle);
            // The script exception raised from Lua reached the Lua error callback registered
            // through LuaHelper.
            Assert.StartsWith("bad call", (string)lua.DoString("return luaError")[0]);
        }
        finally
        {
            MicPhoneMgr.Inst.End();
            LogMgr.Inst.Dispose();
            lua.Destroy();
        }
    }
}
