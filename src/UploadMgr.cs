/*
 * A lazily created singleton uploads screenshots and logs as multipart forms and downloads images
 * and a notice script over HTTP. All of this runs through coroutines on the MonoBehaviour passed
 * to Init, so Init must be called before any other public method. Downloaded textures are kept in
 * one cache dictionary keyed by the string each download method receives, so a later request with
 * the same key skips the network and only builds a new Sprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;

public class UploadMgr
{
    private static UploadMgr _inst;
    MonoBehaviour ticker;

    private Dictionary<string, Texture2D> cacheTouXiang = new Dictionary<string, Texture2D>();

    public int tryUploadLog = 3;//每次进入游戏打三个log
    /// <summary>
    /// Server addresses are read from PathMgr in the field initialisers, so they are fixed when
    /// Inst is first touched and must be set by then.
    /// </summary>
    public string screenShotURL = "http://" + PathMgr.Inst.UseServerAddress + "/file_server/img_upload.php";
    public string loadImgURL = "http://" + PathMgr.Inst.UseServerAddress + "/file_server/upload";
    public string logUploadURL = "http://" + PathMgr.Inst.UseServerAddress + "/file_server/log_upload.php";
    public string phpArgName = "file";
    public string imgFolderURL = "http://" + PathMgr.Inst.ResSeverAddress + "/file_server/upload/";

    /// <summary>
    /// The tick value is taken once at construction, so every notice request made through this
    /// instance uses the same query string.
    /// </summary>
    private string noticeConfUrl = "http://" + PathMgr.Inst.UseServerAddress + "/file_server/NoticeConf.txt?random=" + DateTime.Now.Ticks;

    public UploadMgr()
    {
    }

    public static UploadMgr Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new UploadMgr();
            }

            return _inst;
        }
    }

    public void Init(MonoBehaviour itick)
    {
        ticker = itick;
    }

    public void UploadPNG(Texture2D tex, string pngID, Action callback)
    {
        ticker.StartCoroutine(DoUploadPNG(tex, pngID, callback));
    }

    IEnumerator DoUploadPNG(Texture2D tex, string pngID, Action callback)
    {
        // The texture is encoded as JPEG and sent under the form field phpArgName with pngID as
        // the file name; callback runs only when the request reports no error.
        byte[] bytes = tex.EncodeToJPG();
        WWWForm form = new WWWForm();
        form.AddBinaryData(phpArgName, bytes, pngID, "image/jpg");
        WWW w = new WWW(screenShotURL, form);
        yield return w;

        if (!string.IsNullOrEmpty(w.error))
        {
            Debug.Log(w.error);
        }
        else
        {
            callback();
        }
    }

    public void UploadLog(string content, string fileName)
    {
        // Each call that passes this check uses up one of the tryUploadLog attempts, whether or
        // not the upload later succeeds.
        if (tryUploadLog <= 0)
        {
            return;
        }
        // Encoding.Default turns the text into bytes with the platform's default encoding.
        Byte[] bytes = System.Text.Encoding.Default.GetBytes(content);
        ticker.StartCoroutine(DoUploadLog(bytes, fileName));
        tryUploadLog--;
    }

    IEnumerator DoUploadLog(Byte[] bytes, string fileName)
    {
        WWWForm form = new WWWForm();
        form.AddBinaryData(phpArgName, bytes, fileName, "application/octet-stream");
        WWW w = new WWW(logUploadURL, form);
        yield return w;

        if (!string.IsNullOrEmpty(w.error))
        {
            Debug.Log(w.error);
        }
    }

    //下载头像
    public void DownLoadPNG(string account, Sprite sprite, Action<UnityEngine.Object> callback)
    {
        Texture2D tex;
        if (cacheTouXiang.TryGetValue(account, out tex))
        {
            sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            callback(sprite);
        }
        else
        {
            ticker.StartCoroutine(DoDownLoadPNG(account, sprite, callback));
        }
    }
    IEnumerator DoDownLoadPNG(string account, Sprite sprite, Action<UnityEngine.Object> callback)
    {
        string imgPath = imgFolderURL + account + ".png";
        WWW w = new WWW(imgPath);
        yield return w;

        if (!string.IsNullOrEmpty(w.error))
        {
            Debug.Log(w.error);
            // On failure the caller gets back the sprite it passed in, which serves as the
            // fallback.
            callback(sprite);
        }
        else
        {
            // The new texture starts at the size of the fallback sprite's texture before the
            // downloaded image is loaded into it, and the texture, not the Sprite, is cached under
            // the account.
            Texture2D texture = new Texture2D(sprite.texture.width, sprite.texture.height, TextureFormat.DXT5, true, true);
            w.LoadImageIntoTexture(texture);
            Sprite newsprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

            cacheTouXiang[account] = texture;

            callback(newsprite);
        }
    }

    //下载截图
    public void DownLoadPNG(string account, double spriteWidth, double spriteHeight, Action<UnityEngine.Object> callback)
    {
        Texture2D tex;
        if (cacheTouXiang.TryGetValue(account, out tex))
        {
            callback(Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)));
        }
        else
        {
            ticker.StartCoroutine(DoDownLoadPNG(account, spriteWidth, spriteHeight, callback));
        }
    }
    IEnumerator DoDownLoadPNG(string account, double spriteWidth, double spriteHeight,Action<UnityEngine.Object> callback)
    {
        string imgPath = loadImgURL + account;
        WWW w = new WWW(imgPath);
        yield return w;

        if (!string.IsNullOrEmpty(w.error))
        {
            // Unlike the avatar overload, failure passes null, so callers must handle a missing
            // result.
            callback(null);
        }
        else
        {
            Texture2D texture = new Texture2D((int)spriteWidth, (int)spriteHeight, TextureFormat.DXT5, true, true);
            w.LoadImageIntoTexture(texture);
   
            Sprite newsprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

            // This overload shares cacheTouXiang with the avatar overload, so a given account
            // string returns whichever texture either one cached first.
            cacheTouXiang[account] = texture;

            callback(newsprite);
        }
    }
    //得到图片
    public void DownLoadPNG2(string url, Sprite sprite, Action<UnityEngine.Object> callback)
    {
        Texture2D tex;
        if (cacheTouXiang.TryGetValue(url, out tex))
        {
            sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            callback(sprite);
        }
        else
        {
            ticker.StartCoroutine(DoDownLoadPNG2(url, sprite, callback));
        }
    }
    IEnumerator DoDownLoadPNG2(string url, Sprite sprite, Action<UnityEngine.Object> callback)
    {
        WWW w = new WWW(url);
        yield return w;

        if (!string.IsNullOrEmpty(w.error))
        {
            Debug.Log(w.error);
            callback(sprite);
        }
        else
        {
            Texture2D texture = new Texture2D(sprite.texture.width, sprite.texture.height, TextureFormat.DXT5, true, true);
            w.LoadImageIntoTexture(texture);
            Sprite newsprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

            // Here the cache key is the full URL.
            cacheTouXiang[url] = texture;

            callback(newsprite);
        }
    }

    public void DownLoadNoticeConf(UnityAction<bool> callback)
    {
        ticker.StartCoroutine(DoDownLoadNoticeConf(callback));
    }

    IEnumerator DoDownLoadNoticeConf(UnityAction<bool> callback)
    {
        using(WWW www = new WWW(noticeConfUrl))
        {
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogWarning("Get Notice Conf File: " + www.error);
                callback(false);
                yield break;
            }
            // The downloaded text is executed as a Lua chunk through LuaScriptMgr; callback(true)
            // runs only after DoString returns.
            LuaScriptMgr.Instance.DoString(www.text);

            callback(true);
        }
    }

    string GetNewFileName(string pngID)
    {
        return pngID + ".png";
    }
    public void GetSpriteVector2(RectTransform com, Sprite sprite)
    {
        // Adds 5 pixels to each dimension; e.g. a 100 × 50 sprite gives a size of 105 × 55.
        Vector2 vector2 = new Vector2(sprite.rect.width + 5.0f,sprite.rect.height + 5.0f);
        com.sizeDelta = vector2;
    }
}
