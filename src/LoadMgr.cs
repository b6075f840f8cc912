/*
 * Loads asset bundles through WWW from the path PathMgr resolves and hands the results to
 * callbacks, each load running as a coroutine on the MonoBehaviour from Init. Single-asset loads
 * open a bundle, take one asset and drop the bundle. Map and pack loads keep their WWW in packs,
 * keyed by path, until UnloadPack or Clear. Fonts and the Lua bundle are held in their own fields,
 * which Clear does not touch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadMgr
{
	private static LoadMgr _inst;

	private MonoBehaviour ticker;

	private const string BundleExt = ".assetbundle";

	//字体包按加载顺序存放: 0 fzzy, 1 hkhb
	public WWW[] fontArray = new WWW[2];
	/// <summary>
	/// The index is taken when LoadFont is called, not when a load ends, so the first call fills
	/// slot 0 and the second fills slot 1, whatever order they finish in.
	/// </summary>
	private int fontCount = 0;
	/// <summary>
	/// Holds the WWW of the last Lua bundle that loaded without error; it is left undisposed so its
	/// AssetBundle stays usable.
	/// </summary>
	public WWW LuaBundle;

	//常驻的包, 以资源路径为key, UnloadPack/Clear 时卸载
	private Dictionary<string, WWW> packs = new Dictionary<string, WWW>();

	public static LoadMgr Inst
	{
		get
		{
			if (_inst == null) {
				_inst = new LoadMgr();
			}
			return _inst;
		}
	}

	public LoadMgr ()
	{
	}

	public void Init(MonoBehaviour itick)
	{
		ticker = itick;
	}

	public static void Destroy()
	{
		if (_inst != null) {
			_inst.Clear();
			_inst = null;
		}
	}

	public void Clear()
	{
		foreach (WWW www in packs.Values) {
			// Unload(true) also destroys assets already taken from the bundle; a load that is
			// still running is only disposed.
			if (www.isDone && www.assetBundle != null) {
				www.assetBundle.Unload(true);
			}
			www.Dispose();
		}
		packs.Clear();
	}

	public void LoadDlg(string name, Action<UnityEngine.Object> callback)
	{
		// Example: LoadDlg("Login") opens Dlg/Login.assetbundle and loads the asset named Login
		// from it.
		ticker.StartCoroutine(DoLoadAsset("Dlg/" + name + BundleExt, name, callback));
	}

	public void LoadModel(string name, Action<UnityEngine.Object> callback)
	{
		ticker.StartCoroutine(DoLoadAsset("Model/" + name + BundleExt, name, callback));
	}

	public void LoadTexture(string name, Action<UnityEngine.Object> callback)
	{
		ticker.StartCoroutine(DoLoadAsset("Texture/" + name + BundleExt, name, callback));
	}

	public void LoadItem(string name, Action<UnityEngine.Object> callback)
	{
		ticker.StartCoroutine(DoLoadAsset("Item/" + name + BundleExt, name, callback));
	}

	public void LoadEffect(string name, Action<UnityEngine.Object> callback)
	{
		ticker.StartCoroutine(DoLoadAsset("Effect/" + name + BundleExt, name, callback));
	}

	public void LoadAtlas(string name, Action<UnityEngine.Object> callback)
	{
		ticker.StartCoroutine(DoLoadAsset("Atlas/" + name + BundleExt, name, callback));
	}

	public void LoadSound(string name, Action<UnityEngine.Object> callback)
	{
		ticker.StartCoroutine(DoLoadAsset("Sound/" + name + BundleExt, name, callback));
	}

	//场景包常驻, 回调后由脚本 Application.LoadLevel
	public void LoadMap(string name, Action callback)
	{
		ticker.StartCoroutine(DoLoadMap("Map/" + name + BundleExt, callback));
	}

	public void LoadFont(string name, Action callback)
	{
		ticker.StartCoroutine(DoLoadFont("Font/" + name + BundleExt, fontCount++, callback));
	}

	public void LoadLuaPack(string path, Action<AssetBundle> callback)
	{
		ticker.StartCoroutine(DoLoadLuaPack(path, callback));
	}

	public void LoadPackShader(string pack, string name, Action<UnityEngine.Object> callback)
	{
		ticker.StartCoroutine(DoLoadPackAsset(pack, name, callback));
	}

	public void LoadPackItem(string pack, string name, Action<UnityEngine.Object> callback)
	{
		ticker.StartCoroutine(DoLoadPackAsset(pack, name, callback));
	}

	public void UnloadPack(string pack)
	{
		WWW www;
		if (packs.TryGetValue(pack, out www)) {
			if (www.isDone && www.assetBundle != null) {
				www.assetBundle.Unload(true);
			}
			www.Dispose();
			packs.Remove(pack);
		}
	}

	//更新过的资源优先, 否则用包内的
	private WWW Load(string key)
	{
		return new WWW(PathMgr.Inst.GetResPath(key));
	}

	private bool Failed(WWW www)
	{
		if (!string.IsNullOrEmpty(www.error)) {
			Debug.LogError(www.error + " Failed @ " + www.url);
			return true;
		}
		return false;
	}

	IEnumerator DoLoadAsset(string key, string name, Action<UnityEngine.Object> callback)
	{
		using (WWW www = Load(key)) {
			yield return www;
			if (Failed(www)) {
				callback(null);
				yield break;
			}
			AssetBundle bundle = www.assetBundle;
			UnityEngine.Object obj = bundle.Load(name);
			// Unload(false) frees the bundle but leaves the loaded asset alive for the callback.
			bundle.Unload(false);
			callback(obj);
		}
	}

	IEnumerator DoLoadMap(string key, Action callback)
	{
		WWW www;
		// A second LoadMap for the same map reuses the stored WWW, finished or not, instead of
		// downloading it again.
		if (!packs.TryGetValue(key, out www)) {
			www = Load(key);
			packs.Add(key, www);
		}
		yield return www;
		if (Failed(www)) {
			packs.Remove(key);
			www.Dispose();
		}
		// Runs on failure too, with nothing to tell the caller which outcome happened.
		callback();
	}

	IEnumerator DoLoadFont(string key, int index, Action callback)
	{
		WWW www = Load(key);
		fontArray[index] = www;
		yield return www;
		// A failed font is only logged; its WWW stays in fontArray and the callback still runs.
		Failed(www);
		callback();
	}

	IEnumerator DoLoadLuaPack(string key, Action<AssetBundle> callback)
	{
		WWW www = Load(key);
		yield return www;
		if (Failed(www)) {
			www.Dispose();
			callback(null);
			yield break;
		}
		LuaBundle = www;
		callback(www.assetBundle);
	}

	IEnumerator DoLoadPackAsset(string pack, string name, Action<UnityEngine.Object> callback)
	{
		WWW www;
		if (!packs.TryGetValue(pack, out www)) {
			www = Load(pack);
			packs.Add(pack, www);
		}
		yield return www;
		if (Failed(www)) {
			packs.Remove(pack);
			www.Dispose();
			callback(null);
			yield break;
		}
		callback(www.assetBundle.Load(name));
	}
}
