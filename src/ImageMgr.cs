/*
 * Saves sprites as PNG files under persistentDataPath and loads them back as sprites. Each runs as
 * a coroutine on the MonoBehaviour given to Init, so Init must be called first. Results arrive by
 * callback, with null on failure.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class ImageMgr
{
	private static ImageMgr _inst;

	private MonoBehaviour ticker;

	public static ImageMgr Inst
	{
		get
		{
			if (_inst == null) {
				_inst = new ImageMgr();
			}
			return _inst;
		}
	}

	public ImageMgr ()
	{
	}

	public void Init(MonoBehaviour itick)
	{
		ticker = itick;
	}

	//图片存到 persistentDataPath 下, 存好后回调原sprite
	public void SaveImage(Sprite sprite, string name, Action<UnityEngine.Object> callback)
	{
		ticker.StartCoroutine(DoSaveImage(sprite, name, callback));
	}

	IEnumerator DoSaveImage(Sprite sprite, string name, Action<UnityEngine.Object> callback)
	{
		// Encoding runs at the end of the frame; on success the callback gets the same sprite that
		// was passed in.
		yield return new WaitForEndOfFrame();
		string path = Application.persistentDataPath + "/" + name;
		try {
			File.WriteAllBytes(path, sprite.texture.EncodeToPNG());
		} catch (Exception e) {
			Debug.Log("save image err: " + path + " " + e.Message);
			callback(null);
			yield break;
		}
		callback(sprite);
	}

	//读取本地图片, 没有则回调null
	public void LoadImage(string name, int width, int height, Action<UnityEngine.Object> callback)
	{
		ticker.StartCoroutine(DoLoadImage(name, width, height, callback));
	}

	IEnumerator DoLoadImage(string name, int width, int height, Action<UnityEngine.Object> callback)
	{
		string path = Application.persistentDataPath + "/" + name;
		if (!File.Exists(path)) {
			callback(null);
			yield break;
		}
		using (WWW w = new WWW("file://" + path)) {
			yield return w;
			if (!string.IsNullOrEmpty(w.error)) {
				Debug.Log(w.error);
				callback(null);
				yield break;
			}
			// width and height only size the new texture, because loading the image resizes it to
			// the file's size. That is why the rect below reads texture.width and texture.height.
			Texture2D texture = new Texture2D(width, height);
			w.LoadImageIntoTexture(texture);
			Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
			callback(sprite);
		}
	}
}
