/*
 * Runs the game's Lua calls for image work: uploads and downloads through UploadMgr against files
 * under TestEnv.ServerRoot, photos that CameraMgr builds from the host's camera frame, screenshots
 * from ScreenshotsMgr and screen cut-outs from CutPicture. The Lua helper wraps a chunk in a
 * global function so that C# objects pass in as its arguments. Until polls a Lua expression across
 * frames, because the managers answer through callbacks some frames later. Pattern and ShowScreen
 * give each pixel a value that marks its place, so a copied pixel can be traced back to where it
 * came from.
 */
using System;
using System.IO;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's Lua calls UploadMgr, ScreenshotsMgr, CameraMgr and CutPicture through
// their Wraps once the game has started, against the file server stand-in.
public class ImageTests : IDisposable
{
    public ImageTests()
    {
        // Each test gets a fresh file tree and a newly started game.
        TestEnv.Fresh();
        Assert.True(TestEnv.StartGame());
    }

    // F5 releases the game (ReleaseGame), so the next test starts it again.
    public void Dispose()
    {
        // Clears the camera frame, so a frame set by one test is not seen by the next camera
        // start.
        WebCamTexture.SetHostFrame(null, 0, 0);
        Input.PressKey(KeyCode.F5);
        EngineHost.RunUntil(() => GameObject.Find("Splash") != null, 100);
    }

    // Runs a Lua chunk with arguments (read with ...), as the game's scripts call the managers.
    static object[] Lua(string chunk, params object[] args)
    {
        // Redefining ImageTest on each call replaces the previous chunk, and the chunk's ... reads
        // the C# arguments in order.
        LuaScriptMgr.Instance.DoString("function ImageTest(...)\n" + chunk + "\nend");
        return LuaScriptMgr.Instance.GetLuaFunction("ImageTest").Call(args);
    }

    static object Global(string name)
    {
        // The return prefix lets name be any Lua expression, such as a comparison.
        return LuaScriptMgr.Instance.DoString("return " + name)[0];
    }

    static bool Until(string condition)
    {
        // Only a Lua boolean true passes. A non-nil sprite or texture does not, which is why the
        // conditions compare with ~= nil.
        return EngineHost.RunUntil(() => true.Equals(Global(condition)));
    }

    // A picture whose every pixel differs: red = x, green = y.
    static Color32[] Pattern(int w, int h)
    {
        // x*5 and y*7 fit in a byte up to x 51 and y 36 (255 and 252), so the pictures used here,
        // at most 40x24, have distinct pixels. Blue and alpha stay fixed.
        Color32[] p = new Color32[w * h];
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++)
                p[y * w + x] = new Color32((byte)(x * 5), (byte)(y * 7), 200, 255);
        return p;
    }

    // The screen the host shows: every pixel tells its place (red, green: x, y mod 256; blue: x, y div 256).
    static void ShowScreen()
    {
        // Example: pixel (356, 300) gets red 356 mod 256 = 100, green 300 mod 256 = 44 and blue
        // 1*16 + 1 = 17.
        Color32[] p = new Color32[Screen.width * Screen.height];
        for (int y = 0; y < Screen.height; y++)
            for (int x = 0; x < Screen.width; x++)
                p[y * Screen.width + x] = new Color32((byte)x, (byte)y, (byte)((x >> 8) * 16 + (y >> 8)), 255);
        EngineHost.ScreenImage = new Texture2D(Screen.width, Screen.height);
        EngineHost.ScreenImage.SetPixels32(p);
    }

    static void PixelNear(Color32 expected, Color32 actual, int tolerance)
    {
        // Alpha is not compared.
        Assert.True(Math.Abs(expected.r - actual.r) <= tolerance && Math.Abs(expected.g - actual.g) <= tolerance
            && Math.Abs(expected.b - actual.b) <= tolerance, "expected " + expected + ", got " + actual);
    }

    static Sprite Placeholder()
    {
        Texture2D t = new Texture2D(4, 4);
        return Sprite.Create(t, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
    }

    static string Uploaded(string name)
    {
        // Uploads land in file_server/upload under TestEnv.ServerRoot, and the tests read and
        // write there directly.
        return Path.Combine(TestEnv.ServerRoot, "file_server/upload", name);
    }

    [Fact]
    public void UploadedPhotoLandsWithItsBytesAndDownloadsBackBySizeAndByUrl()
    {
        Texture2D tex = new Texture2D(32, 16);
        tex.SetPixels32(Pattern(32, 16));
        RectTransform frame = new GameObject("Frame", typeof(RectTransform)).GetComponent<RectTransform>();
        // Both downloads start only in the upload's completion callback, so both fetch the
        // uploaded file: one by path and size, the other by imgFolderURL plus the name, with the
        // placeholder sprite.
        Lua(@"local tex, placeholder, frame = ...
            local up = UploadMgr.Inst
            up:UploadPNG(tex, 'p1.jpg', LuaHelper.Action(function()
                up:DownLoadPNG('/p1.jpg', 32, 16, LuaHelper.CustomAction(function(sp) bySize = sp end))
                up:DownLoadPNG2(up.imgFolderURL .. 'p1.jpg', placeholder, LuaHelper.CustomAction(function(sp)
                    byUrl = sp
                    up:GetSpriteVector2(frame, sp)
                end))
            end))", tex, Placeholder(), frame);
        Assert.True(Until("bySize ~= nil and byUrl ~= nil"));
        // A second download of the same path returns the texture already held; Assert.Same shows
        // it is not loaded again.
        Lua("UploadMgr.Inst:DownLoadPNG('/p1.jpg', 32, 16, LuaHelper.CustomAction(function(sp) again = sp end))");
        Assert.Same(((Sprite)Global("bySize")).texture, ((Sprite)Global("again")).texture);
        // The uploaded file holds the texture's JPEG encoding, even though the call is UploadPNG.
        Assert.Equal(tex.EncodeToJPG(), File.ReadAllBytes(Uploaded("p1.jpg")));
        foreach (Sprite sp in new[] { (Sprite)Global("bySize"), (Sprite)Global("byUrl") })
            Assert.Equal(new[] { 32, 16 }, new[] { sp.texture.width, sp.texture.height });
        // GetSpriteVector2 sizes the frame five larger than the 32x16 picture in each direction,
        // giving (37, 21).
        Assert.Equal(new Vector2(37, 21), frame.sizeDelta);
    }

    [Fact]
    public void LogUploadsStopAfterThree()
    {
        // Five calls produce only three files. tryUploadLog is 0 right after the loop, and log4
        // never appears, even after 20 more frames.
        object[] left = Lua(@"for i = 1, 5 do UploadMgr.Inst:UploadLog('log ' .. i, 'log' .. i .. '.txt') end
            return UploadMgr.Inst.tryUploadLog");
        Assert.Equal(0.0, left[0]);
        Assert.True(EngineHost.RunUntil(() => File.Exists(Uploaded("log1.txt")) && File.Exists(Uploaded("log3.txt"))));
        EngineHost.RunFrames(20);
        Assert.Equal("log 1", File.ReadAllText(Uploaded("log1.txt")));
        Assert.False(File.Exists(Uploaded("log4.txt")));
    }

    [Fact]
    public void AvatarDownloadsOnceAndTheSecondCallComesFromTheCache()
    {
        Texture2D avatar = new Texture2D(8, 6);
        avatar.SetPixels32(Pattern(8, 6));
        Directory.CreateDirectory(Path.GetDirectoryName(Uploaded("acc7.png")));
        File.WriteAllBytes(Uploaded("acc7.png"), avatar.EncodeToPNG());
        const string download = @"local placeholder, name = ...
            UploadMgr.Inst:DownLoadPNG('acc7', placeholder, LuaHelper.CustomAction(function(sp) _G[name] = sp end))";
        // The chunk stores the sprite in the global named by its second argument, so one chunk
        // serves both calls.
        Lua(download, Placeholder(), "first");
        Assert.True(Until("first ~= nil"));
        Assert.Equal(avatar.GetPixels32(), ((Sprite)Global("first")).texture.GetPixels32());
        // With the file deleted, the second call can only answer from the cache. It is checked
        // with no frames run, so the cached answer arrives during the call.
        File.Delete(Uploaded("acc7.png"));
        Lua(download, Placeholder(), "second");
        Assert.Same(((Sprite)Global("first")).texture, ((Sprite)Global("second")).texture);
    }

    [Fact]
    public void NoticeTextRunsAsLuaAndAMissingOneAnswersFalse()
    {
        const string load = "UploadMgr.Inst:DownLoadNoticeConf(LuaHelper.UnityActionBool(function(ok) noticeOk = ok end))";
        // With no NoticeConf.txt served, the callback receives false; RunUntil waits for any
        // answer, not only for true.
        Lua(load);
        Assert.True(EngineHost.RunUntil(() => Global("noticeOk") != null));
        Assert.Equal(false, Global("noticeOk"));
        TestEnv.Serve("file_server/NoticeConf.txt", "noticeText = 'server is up'");
        // noticeOk is cleared first so the wait sees the new answer. The served text runs as Lua
        // and sets noticeText.
        Lua("noticeOk = nil " + load);
        Assert.True(Until("noticeOk"));
        Assert.Equal("server is up", Global("noticeText"));
    }

    static GameObject CameraView()
    {
        GameObject jingTou = new GameObject("JingTou", typeof(RectTransform));
        new GameObject("Kuang", typeof(RectTransform)).transform.SetParent(jingTou.transform, false);
        return jingTou;
    }

    [Fact]
    public void PhotoFromAWideFrameIsCroppedSquareAndRotatedByTheCameraAngle()
    {
        // A 40x24 wide frame, whose square photo is the centred 24x24 starting at column (40 - 24)
        // / 2 = 8.
        Color32[] frame = Pattern(40, 24);
        WebCamTexture.SetHostFrame(frame, 40, 24);
        GameObject jingTou = CameraView();
        Lua(@"local jingTou = ...
            CameraMgr.Inst:StartCamera(jingTou.transform, LuaHelper.CustomAction(function(cam)
                camera = cam
                CameraMgr.Inst:TakePhoto(jingTou.transform, LuaHelper.CustomAction(function(p) photo = p end))
            end), LuaHelper.Action(function() failed = true end))", jingTou);
        Assert.True(Until("photo ~= nil"));
        // Kuang is sized to the square, 24 by 24.
        Assert.Equal(new Vector2(24, 24), ((RectTransform)jingTou.transform.Find("Kuang")).sizeDelta);
        Assert.True(((WebCamTexture)Global("camera")).isPlaying);
        // The front camera (90 degrees) is turned back by 270: the centred 24x24 square, a quarter turn anticlockwise.
        Texture2D photo = (Texture2D)Global("photo");
        Assert.Equal(new[] { 24, 24 }, new[] { photo.width, photo.height });
        Color32[] got = photo.GetPixels32();
        // A second photo without a restart: the view is turned back, so the square comes unturned.
        Lua("CameraMgr.Inst:TakePhoto((...).transform, LuaHelper.CustomAction(function(p) photo2 = p end))", jingTou);
        Color32[] again = ((Texture2D)Global("photo2")).GetPixels32();
        for (int v = 0; v < 24; v++)
            for (int u = 0; u < 24; u++)
            {
                // Photo pixel (u, v) comes from frame column 8 + v, row 23 - u, so u 0, v 0 takes
                // column 8, row 23. The second photo is the plain square: column 8 + u, row v.
                Assert.Equal(frame[(23 - u) * 40 + 8 + v], got[v * 24 + u]);
                Assert.Equal(frame[v * 40 + 8 + u], again[v * 24 + u]);
            }

        Lua(@"local jingTou = ...
            CameraMgr.Inst:ChangeCamera(jingTou.transform, LuaHelper.CustomAction(function(cam) back = cam end))", jingTou);
        // Switching gives a new WebCamTexture and stops the first one.
        Assert.True(Until("back ~= nil and back ~= camera"));
        Assert.False(((WebCamTexture)Global("camera")).isPlaying);
        Lua("CameraMgr.Inst:StopCamera()");
        WebCamTexture back = (WebCamTexture)Global("back");
        Assert.False(back.isPlaying);
        // ReStartCamera plays the same back camera again and answers during the call.
        Lua("CameraMgr.Inst:ReStartCamera((...).transform, LuaHelper.CustomAction(function(cam) restarted = cam end))", jingTou);
        Assert.Same(back, Global("restarted"));
        Assert.True(back.isPlaying);
    }

    // A camera under 20 pixels wide is not ready yet: checked again each second, three times a start.
    [Fact]
    public void SlowCameraStartedAgainHasItsChecksAgain()
    {
        // An 8x8 frame stays under the 20-pixel width, so the first start runs out of checks and
        // fails.
        WebCamTexture.SetHostFrame(Pattern(8, 8), 8, 8);
        // Each start resets slowFailed, so the wait below sees only the second start's result.
        const string start = @"slowFailed = nil
            CameraMgr.Inst:StartCamera((...).transform, LuaHelper.CustomAction(function(cam) slowCam = cam end),
            LuaHelper.Action(function() slowFailed = true end))";
        Lua(start, CameraView());
        Assert.True(Until("slowFailed"));
        Lua(start, CameraView());
        EngineHost.RunFrames(10);
        // The wider frame appears 10 frames into the second start, and that start's own checks
        // must find the camera ready.
        WebCamTexture.SetHostFrame(Pattern(40, 24), 40, 24);
        Assert.True(Until("slowCam ~= nil or slowFailed"));
        Assert.NotNull(Global("slowCam"));
    }

    [Fact]
    public void RefusedPermissionCallsTheFailCallback()
    {
        // With permission refused, only the fail callback runs.
        Application.RefuseAuthorization = true;
        Lua(@"CameraMgr.Inst:StartCamera(..., LuaHelper.CustomAction(function(cam) refusedCam = cam end),
            LuaHelper.Action(function() refused = true end))", CameraView().transform);
        Assert.True(Until("refused"));
        Assert.Null(Global("refusedCam"));
    }

    [Fact]
    public void ScreenshotIsAJpegThatShareAndAvatarPickUpAndDesShotDeletes()
    {
        string path = TestEnv.Persistent + "/jietu.png";
        ShowScreen();
        // The textures present before the capture, the screen image included, so the check below
        // finds only textures the capture made.
        Texture2D[] before = Resources.FindObjectsOfTypeAll<Texture2D>();
        // The share callback and xiangCeEditCallBack both answer after the file is written.
        // SetTouxiang names the same file by its base name.
        Lua(@"local path = ...
            function xiangCeEditCallBack(tex) touxiang = tex end
            ScreenshotsMgr.Inst:StartShare(path, LuaHelper.Action(function() shared = true end))
            ScreenshotsMgr.Inst:SetTouxiang('jietu.png')
            ScreenshotsMgr.Inst:StartCapScreenshot()", path);
        Assert.True(EngineHost.RunUntil(() => File.Exists(path)));
        // The screen-sized texture read for the JPEG is released once the file is written.
        Assert.DoesNotContain(Resources.FindObjectsOfTypeAll<Texture2D>(), t => Array.IndexOf(before, t) < 0);
        Assert.True(Until("shared and touxiang ~= nil"));
        byte[] jpg = File.ReadAllBytes(path);
        // FF D8 is the JPEG start-of-image marker and the next FF begins the following marker, so
        // the file is a JPEG despite its .png name.
        Assert.Equal(new byte[] { 0xFF, 0xD8, 0xFF }, new[] { jpg[0], jpg[1], jpg[2] });
        Texture2D touxiang = (Texture2D)Global("touxiang");
        Assert.Equal(new[] { Screen.width, Screen.height }, new[] { touxiang.width, touxiang.height });
        // Screen pixel (356, 300) is (100, 44, 17), and the tolerance of 12 covers JPEG loss.
        PixelNear(new Color32(100, 44, 1 * 16 + 1, 255), touxiang.GetPixel(356, 300), 12);
        // DesShot removes the file at the path it is given.
        Lua("ScreenshotsMgr.Inst:DesShot(...)", path);
        Assert.False(File.Exists(path));
    }

    [Fact]
    public void CutPictureReadsItsScreenRectangleIntoASprite()
    {
        GameObject cut = new GameObject("Cut", typeof(RectTransform));
        cut.transform.SetParent(GameObject.Find("Canvas").transform, false);
        cut.AddComponent<Image>();
        // The screen image is in place before CutPicture is added, so the component reads that
        // image.
        ShowScreen();
        cut.AddComponent<CutPicture>();
        // The callback is added from Lua, finding the component through GetComponent by type name.
        Lua("(...):GetComponent('CutPicture'):AddCallback(LuaHelper.CustomAction(function(sp) cutSprite = sp end))", cut);
        Assert.True(Until("cutSprite ~= nil"));
        Sprite sp = (Sprite)Global("cutSprite");
        Assert.Equal(new[] { 256, 256 }, new[] { sp.texture.width, sp.texture.height });
        // The 256x256 square read is centred on the cut's place on the screen.
        Vector3 centre = GameObject.Find("UICamera").GetComponent<Camera>().WorldToScreenPoint(cut.transform.position);
        // The square read is 256 wide, so its corners lie 128 to the left of and below the cut's
        // screen centre, 255 pixels apart, and both corners must match exactly.
        int left = (int)(centre.x - 128), bottom = (int)(centre.y - 128);
        PixelNear(EngineHost.ScreenImage.GetPixel(left, bottom), sp.texture.GetPixel(0, 0), 0);
        PixelNear(EngineHost.ScreenImage.GetPixel(left + 255, bottom + 255), sp.texture.GetPixel(255, 255), 0);
        // The cut sprite is also set on the cut's own Image, which is left enabled.
        Assert.Same(sp, cut.GetComponent<Image>().sprite);
        Assert.True(cut.GetComponent<Image>().enabled);
    }
}
