using UnityEngine;
using System;

public class GameMain : MonoBehaviour
{
    private static long mLastFps = 0L;

    private LuaScriptMgr luaMgr = null;
    private float startTime = 0.0f;
    private UpdateController updateCtl = null;
    private int pointCount = 0;
    private bool castDebug = false;
    private GuiTextDebug textDebug = null;
    private Vector2 pos;

    private long mFrameCount = 0;
    private long mLastFrameTime = 0;

    void Awake()
    {
        print("Awake !");
        Debug.Log("\nSample Studio Co., Ltd. 版权所有\n");
       

#if UNITY_IPHONE || UNITY_ANDROID
        Application.targetFrameRate = 30;
#else
        Application.targetFrameRate = 30;
#endif
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        gameObject.layer = LayerMask.NameToLayer("UI");

        this.textDebug= this.gameObject.GetComponent<GuiTextDebug>();

        TickMgr tick = gameObject.AddComponent<TickMgr>();
        tick.Init();

        LoadMgr loadMgr = LoadMgr.Inst;
        loadMgr.Init(tick);

        LogMgr.Inst.Init();

        //加载字体
        LoadMgr.Inst.LoadFont("fzzy", OnLoadFont);

        DownLoadMgr.Inst.Init(tick);
        UploadMgr.Inst.Init(tick);
        CameraMgr.Inst.Init(tick);
        ScreenshotsMgr.Inst.Init(tick);

        ImageMgr.Inst.Init(tick);

        AdaptUI();
    }

    //自适应
    void AdaptUI()
    {
        Camera uiCamera = GameObject.Find("Canvas/UICamera").GetComponent<Camera>();
        Transform popCanvasTrans = GameObject.Find("PopCanvas").GetComponent<Canvas>().transform;
        Camera popCanvasUICamera = popCanvasTrans.Find("UICamera").gameObject.GetComponent<Camera>();
        Camera mainCamera = Camera.main;

        float orthographicSize = 16 / 9f;
        CameraUtil.AdaptTo(uiCamera, orthographicSize);
        CameraUtil.AdaptTo(popCanvasUICamera, orthographicSize);
        CameraUtil.AdaptTo(mainCamera, orthographicSize);
    }

    void OnLoadFont()
    {
        LoadMgr.Inst.LoadFont("hkhb", OnUpdateControll);
    }

    void OnUpdateControll()
    {
        updateCtl = new UpdateController(this);
    }

	void OnLevelWasLoaded()
	{
	}

    public void WhenUpdateCompleted()
    {
        startTime = Time.realtimeSinceStartup;

        PathMgr.Inst.UpdateResMap();

        Debug.Log("cost1: " + (Time.realtimeSinceStartup - startTime) + "\n");

        LoadMgr.Inst.LoadLuaPack("Scripts/Lua.assetbundle", (AssetBundle luaBundle)=>
        {
            luaMgr = LuaScriptMgr.Instance;
            luaMgr.luaBundle = luaBundle;
            LuaInit();
        });

       Debug.Log("cost2: " + (Time.realtimeSinceStartup - startTime) + "\n");
    }

    void OnApplicationQuit()
    {
        if (luaMgr != null) 
        {
            luaMgr.Destroy();
        }
        NetMgr.Inst.Close();
    }

    void test()
    {
        byte[] data = { 8, 43, 18, 26, 8, 2, 42, 22,
                                10, 0, 18, 0, 26, 0, 34, 0, 42, 0, 48, 0, 61, 0, 0, 0, 0, 69, 0, 0, 0, 0,
                                18, 18, 8, 1, 34, 14, 10, 0, 16, 1, 24, 1, 32, 3, 40, 0, 50, 0, 56, 0};
        LuaInterface.LuaFunction testFunction = luaMgr.GetLuaFunction("TestStringBuff");
        Action<int, LuaStringBuffer> c = LuaHelper.NetAction(testFunction);
        c(10035, new LuaStringBuffer(data));
    }

    void Update()
    {
        //长按屏幕顶部中央后开启
        if(!this.textDebug.debugIsOn)
        {
            if (Input.touchCount > 0)
            {
                pos.x = Screen.width / 2;
                pos.y = Screen.height;
                if (Vector2.Distance(Input.GetTouch(0).position, pos) <= 100)
                {
                    castDebug = true;
                    pointCount++;
                    if (pointCount > 100)
                    {
                        this.textDebug.debugIsOn = true;
                    }
                }

            }
            else if (castDebug == true)
            {
                castDebug = false;
                pointCount = 0;
            }
        }

        UpdateTick();

        if (luaMgr != null)
        {
            luaMgr.Update();
        }

        if (Input.GetKeyUp(KeyCode.F5))
        {
            ReleaseGame();
        }
    }

    void FixedUpdate()
    {
        if (luaMgr != null)
        {
            luaMgr.FixedUpdate();
        }
    }

    public void OnMouseUp()
    {
        Debug.Log("test mouse up");
    }

    public void ReleaseGame()
    {
        LeanTween.cancelAll(false);
        LuaHelper.Close = true;

        LoadMgr.Inst.LuaBundle.assetBundle.Unload(true);
        LoadMgr.Inst.LuaBundle = null;
        LoadMgr.Inst.fontArray[0].assetBundle.Unload(true);
        LoadMgr.Inst.fontArray[1].assetBundle.Unload(true);
        LoadMgr.Inst.fontArray[0] = null;
        LoadMgr.Inst.fontArray[1] = null;
        LoadMgr.Destroy();

        LuaScriptMgr.Instance.LuaGC();
        if (luaMgr != null)
        {
            luaMgr.Destroy();
        }
        NetMgr.Inst.Close();
        Application.LoadLevel(0);
        Resources.UnloadUnusedAssets();
    }

    void LuaInit()
    {
        LoadLuaFile();

        luaMgr.Start();

        LuaInterface.LuaFunction setUpdateCtlFunc = luaMgr.GetLuaFunction("SetUpdateController");
        if (setUpdateCtlFunc != null)
        {
            setUpdateCtlFunc.Call(updateCtl);
        }
    }
    void LoadLuaFile()
    {
        luaMgr.DoFile("Framework/3rdLib/Protobuf/containers.lua");
        luaMgr.DoFile("Framework/3rdLib/Protobuf/wire_format.lua");
        luaMgr.DoFile("Framework/3rdLib/Protobuf/encoder.lua");
        luaMgr.DoFile("Framework/3rdLib/Protobuf/decoder.lua");
        luaMgr.DoFile("Framework/3rdLib/Protobuf/descriptor.lua");
        luaMgr.DoFile("Framework/3rdLib/Protobuf/listener.lua");
        luaMgr.DoFile("Framework/3rdLib/Protobuf/type_checkers.lua");
        luaMgr.DoFile("Framework/3rdLib/Protobuf/text_format.lua");
        luaMgr.DoFile("Framework/3rdLib/Protobuf/protobuf.lua");
        luaMgr.DoFile("Framework/3rdLib/Protobuf/text_format.lua");
        luaMgr.DoFile("Framework/3rdLib/Protobuf/type_checkers.lua");
        luaMgr.DoFile("Framework/3rdLib/Protobuf/wire_format.lua");
        

        luaMgr.DoFile("LuaDefine.lua");
        luaMgr.DoFile("LuaFunc.lua");
        luaMgr.DoFile("LuaMain.lua");
	}

    void OnGUI()
    {
        if (this.textDebug.debugIsOn)
        {
            DrawFps();
        }
    }

    void DrawFps()
    {
        GUI.color = new Color(0.0f, 1.0f, 0.0f);
        GUI.skin.label.fontSize = 55;
        GUI.Label(new Rect(50, 62, 200, 90), "fps: " + mLastFps);
    }

    void UpdateTick()
    {
        mFrameCount++;
        long currTick = TimeUtil.TickToMilliSec(System.DateTime.Now.Ticks);
        if (mLastFrameTime == 0)
        {
            mLastFrameTime = TimeUtil.TickToMilliSec(System.DateTime.Now.Ticks);
        }

        if (currTick - mLastFrameTime >= 1000)
        {
            mLastFps = (long)(mFrameCount * 1.0f / ((currTick - mLastFrameTime) / 1000.0f));
            mFrameCount = 0;
            mLastFrameTime = currTick;
        }
    }


    void SetPhoto(string arg)
    {
        ScreenshotsMgr.Inst.SetTouxiang(arg);
    }

    void MILoginCallBack(string arg)
    {
        Debug.Log(arg);
    }


    void MILoginFailCallBack(string arg)
    {
        LuaInterface.LuaFunction loginFailCallBackfunc = LuaScriptMgr.Instance.GetLuaFunction("PlatformLoginFailCallBack");
        if (loginFailCallBackfunc != null)
        {
            loginFailCallBackfunc.Call(arg);
        }
    }


    void SetLoginAccountAndPassword(string arg)
    {
        LuaInterface.LuaFunction getAccountAndPasswordfunc = LuaScriptMgr.Instance.GetLuaFunction("PlatformGetAccountAndPasswordCallBack");
        if (getAccountAndPasswordfunc != null)
        {
            getAccountAndPasswordfunc.Call(arg);

        }
    }

    void SetLoginInfo(string arg)
    {
        LuaInterface.LuaFunction setLoginInfofunc = LuaScriptMgr.Instance.GetLuaFunction("PlatformSetLoginInfo");
        if (setLoginInfofunc != null)
        {
            setLoginInfofunc.Call(arg);

        }
    }


    void PayCallBack(string arg)
    {
        LuaInterface.LuaFunction payCallBackfunc = LuaScriptMgr.Instance.GetLuaFunction("PlatformPayCallBack");
        if (payCallBackfunc != null)
        {
            payCallBackfunc.Call(arg);

        }
    }

    //判断是否安装有QQ
    void IsQQInstalled(string arg)
    {
        LuaInterface.LuaFunction QQInstalledCallBackfunc = LuaScriptMgr.Instance.GetLuaFunction("PlatformIsQQInstalledCallBack");
        if (QQInstalledCallBackfunc != null)
        {
            QQInstalledCallBackfunc.Call(arg);

        }
    }

    //判断是否安装微信
    void IsWXInstalled(string arg)
    {
        LuaInterface.LuaFunction isWXInstalledCallBackfunc = LuaScriptMgr.Instance.GetLuaFunction("PlatformIsWXInstalledCallBack");
        if (isWXInstalledCallBackfunc != null)
        {
            isWXInstalledCallBackfunc.Call(arg);

        }
    }

    //有登出信号后，直接重启
    void LoginOut(string arg)
    {
        ReleaseGame();
    }
}
