/*
 * Downloads the resource files belonging to one game id, as listed in an MD5 manifest, and records
 * finished games in PlayerPrefs. DownLoadGame reads the manifest, preferring the writable copy
 * over the packaged one, and starts DoUpdate on the MonoBehaviour set by Init. isUpdate ensures
 * only one download runs at a time. DoUpdate fetches files one after another, checks each hash
 * before saving, exposes progress through the public counters, and resets them on success, error
 * or stop. CanPlayGame and GameSize read the same list and manifest without downloading anything.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using LuaInterface;
using UnityEngine;

public class DownLoadMgr
{
	private static DownLoadMgr _inst;

	private MonoBehaviour ticker;

	private string MD5File = "MD5File.csv";
	public string gameID = "0";
	private string url = "http://" + PathMgr.Inst.ResSeverAddress + "/resource/Resources/Android/";
	private MD5Map md5Map;

	/// <summary>
	/// Progress for callers to read: file counts and summed manifest sizes, with updateInfo naming
	/// the last saved file.
	/// </summary>
	public string updateInfo;
	public int needUpdateCount;
	public int updateCount;
	public long needSize;
	public long updateSize;
	public bool isUpdate;
	/// <summary>
	/// Set from outside to cancel. DoUpdate checks it only after the current file has finished
	/// downloading.
	/// </summary>
	public bool isStop;

	public static DownLoadMgr Inst
	{
		get
		{
			if (_inst == null) {
				_inst = new DownLoadMgr();
			}
			return _inst;
		}
	}

	public DownLoadMgr ()
	{
	}

	public void Init(MonoBehaviour itick)
	{
		ticker = itick;
	}

	public void DownLoadGame(string ID, Action callback)
	{
		string md5Str = FileMgr.Inst.ReadFile(PathMgr.Inst.WriteableLoadPath + MD5File);
		if (string.IsNullOrEmpty(md5Str)) {
			//列表文件MD5File.csv没下载 则从包内读
			md5Str = FileMgr.Inst.ReadFile(PathMgr.Inst.PkgPath + MD5File);
		}
		// A call made while a download is active, or when neither manifest copy exists, is only
		// logged, and the callback is never invoked.
		if (!string.IsNullOrEmpty(md5Str) && !isUpdate) {
			gameID = ID;
			md5Map = new MD5Map(md5Str);
			isUpdate = true;
			isStop = false;
			ticker.StartCoroutine (DoUpdate (callback));
		} else {
			Debug.Log ("找不到" + MD5File + ",或者正在下载其他游戏");
		}
	}

	IEnumerator DoUpdate(Action callback)
	{
		Dictionary<string, MD5Object> needUpdate = new Dictionary<string, MD5Object>();

		foreach (KeyValuePair<string, MD5Object> kvp in md5Map)
		{
			MD5Object netMD5Obj = kvp.Value;
			string list = netMD5Obj.list;
			// An entry with no list value belongs to game id "0".
			if (string.IsNullOrEmpty(list)) {
				list = "0";
			}

			if (list == gameID) {
				needUpdate.Add(netMD5Obj.key, netMD5Obj);
				// needSize adds onto its current value; only the exit paths below set it back to
				// zero.
				needSize = needSize + long.Parse (netMD5Obj.size);
			}
		}
		needUpdateCount = needUpdate.Count;
		// With nothing to download, the game is recorded as available at once and the following
		// loop has no items.
		if (needUpdateCount == 0) {
			Debug.Log ("游戏ID:" + gameID + "," + needUpdateCount + "个文件下载完毕 !");
			string oldList = PlayerPrefs.GetString("OpenGameList");
			// Each id is appended with a trailing bar, and CanPlayGame searches this string for
			// the id enclosed in bars.
			string newList = oldList + gameID + "|";
			PlayerPrefs.SetString("OpenGameList", newList);
			gameID = "0";
			isUpdate = false;
			callback ();
		}
		//准备从网上下载

		foreach (var item in needUpdate) {
			var netMD5Obj = item.Value;
			string updateUrl = url + netMD5Obj.key;

			using (WWW wwwData = new WWW (updateUrl)) {
				yield return wwwData;
				// Any failure resets all progress and stops without calling the callback; files
				// saved earlier are not removed here.
				if (!string.IsNullOrEmpty(wwwData.error)) {
					//下载出错
					Debug.Log (wwwData.error + " Failed @ " + updateUrl);
					gameID = "0";
					updateCount = 0;
					needUpdateCount = 0;
					updateSize = 0;
					needSize = 0;
					isUpdate = false;
					break;
				}

				if (isStop) {
					//点击暂停了
					Debug.Log("游戏ID:" + gameID + ",停止下载!");
					gameID = "0";
					updateCount = 0;
					needUpdateCount = 0;
					updateSize = 0;
					needSize = 0;
					isUpdate = false;
					isStop = false;
					break;
				}

				// Because && short-circuits, SaveFile runs only when the hash of the downloaded
				// bytes equals the manifest md5.
				bool saved = FileMgr.Inst.GetBytesHash (wwwData.bytes) == netMD5Obj.md5
					&& FileMgr.Inst.SaveFile (PathMgr.Inst.WriteablePath + netMD5Obj.key, wwwData.bytes);
				if (saved) {
					netMD5Obj.path = PathMgr.Inst.WriteablePath + netMD5Obj.key;
					updateCount++;
					updateSize = updateSize + long.Parse (netMD5Obj.size);
					updateInfo = netMD5Obj.key + " " + updateCount + "/" + needUpdateCount;
					// After the last file, the updated manifest is saved and the resource map is
					// refreshed before the callback runs.
					if (updateCount >= needUpdateCount) {
						md5Map.Save (PathMgr.Inst.WriteablePath);
						Debug.Log("游戏ID:" + gameID + "," + needUpdateCount + "个文件下载完毕 !");
						string oldList = PlayerPrefs.GetString("OpenGameList");
						string newList = oldList + gameID + "|";
						PlayerPrefs.SetString("OpenGameList", newList);
						gameID = "0";
						updateCount = 0;
						needUpdateCount = 0;
						updateSize = 0;
						needSize = 0;
						isUpdate = false;
						PathMgr.Inst.UpdateResMap ();
						callback ();
					}
				} else {
					//MD5不符或者保存失败
					Debug.Log ("MD5 or save Failed @ " + updateUrl);
					gameID = "0";
					updateCount = 0;
					needUpdateCount = 0;
					updateSize = 0;
					needSize = 0;
					isUpdate = false;
					break;
				}
			}
		}
	}

	//判断充值的游戏是否已经下载
	public bool CanPlayGame(string ID)
	{
		string openGameList = PlayerPrefs.GetString ("OpenGameList");
		if (!openGameList.Contains ("|"+ID+"|")) {
			return false;
		}
		return true;
	}
	//判断是否有网络
	public bool CheckNetCondition()
	{
		// Only a local-area (Wi-Fi) connection counts; carrier data and no connection both return
		// false.
		if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			//使用wifi 或者 局域网
			return true;
		}
		else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
			//使用2g/3g/4g
			return false;
		}
		return false;
	}

	//游戏包体大小
	public long GameSize(string ID)
	{
		// Sums the manifest sizes of entries whose list equals ID, using the same
		// writable-then-packaged fallback. Every entry's size is parsed, so a non-numeric size
		// throws even when it belongs to another game.
		string md5Str = FileMgr.Inst.ReadFile(PathMgr.Inst.WriteableLoadPath + MD5File);
		if (string.IsNullOrEmpty(md5Str)) {
			//列表文件MD5File.csv没下载 则从包内读
			md5Str = FileMgr.Inst.ReadFile(PathMgr.Inst.PkgPath + MD5File);
		}
		MD5Map tempMap = new MD5Map (md5Str);
		long size = 0;
		foreach (KeyValuePair<string, MD5Object> kvp in tempMap)
		{
			var md5Obj = kvp.Value;
			string list = md5Obj.list;
			if (string.IsNullOrEmpty(list)) {
				list = "0";
			}
			long tempSize = long.Parse(md5Obj.size);
			if (list == ID) {
				size = size + tempSize;
			}
		}

		return size;
	}
}
