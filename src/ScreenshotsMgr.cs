/*
 * Runs image jobs as coroutines on a MonoBehaviour supplied through Init, which must be called
 * before any Start or Set method. It captures the screen to a file in persistentDataPath, waits
 * for files to appear before calling back, and deletes files. It also loads an image file into a
 * texture and hands that texture to a Lua function.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections;
using LuaInterface;

public class ScreenshotsMgr
{

	private static ScreenshotsMgr _screenshotsMgr;
	private MonoBehaviour ticker;
	public static ScreenshotsMgr Inst
	{
		get { return _screenshotsMgr == null ? _screenshotsMgr = new ScreenshotsMgr() : _screenshotsMgr; }
	}

	public void  Init(MonoBehaviour itick)
	{
        ticker = itick;
	}

	public void DesShot(string path) {
		if (System.IO.File.Exists (path))
		{
			System.IO.File.Delete (path);
		} else {
			Debug.Log("删除路径不存在");
		}

	}

    public void StartShare(string path,Action callback)
    {
        ticker.StartCoroutine(Share(path,callback));
    }
    

    IEnumerator Share(string path, Action callback)
    {


        // Polls once per frame with no timeout, so callback never runs if the file never appears.
        while (!File.Exists(path))
        {
            yield return null;
        }
		callback();

    }


    public void StartCapScreenshot()
    {
        ticker.StartCoroutine(CaptureScreenshotJPG());
    }
    IEnumerator CaptureScreenshotJPG()
    {

        // Waiting for the end of the frame lets ReadPixels copy the finished render.
        yield return new WaitForEndOfFrame();
        Texture2D screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        //读取屏幕像素信息并存储为纹理数据，  Rect rect 指定区域
        screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenShot.Apply();

        string filename = Application.persistentDataPath + "/jietu.png";
        // The bytes are JPEG at quality 40, whatever the file extension.
        File.WriteAllBytes(filename, screenShot.EncodeToJPG(40));
        UnityEngine.Object.Destroy(screenShot);
    }


    public void  SetTouxiang(string imageName)
    {
        ticker.StartCoroutine(PsTouxiang(imageName));
    }
    IEnumerator PsTouxiang(string imageName)
    {
        yield return new WaitForEndOfFrame();
        string path = Application.persistentDataPath + "/" + imageName;
        // Polls each frame until the file exists, with no timeout.
        while (!File.Exists(path))
        {
            yield return null;
        }
        WWW wwwTexture = new WWW("file://" + path);
        yield return wwwTexture;
        Texture touxiang = wwwTexture.texture;
        wwwTexture.Dispose();
        Debug.Log("储存好了头像" + touxiang.name);
        // The texture reaches Lua only if xiangCeEditCallBack exists.
        LuaInterface.LuaFunction func = LuaScriptMgr.Instance.GetLuaFunction("xiangCeEditCallBack");
        if (func != null)
        {
            func.Call(touxiang);
        }
    }
}
