/*
 * Checks the server for a newer resource version and downloads changed files into the writable
 * path before play starts. The constructor shows an UpdateView on the start dialog and reads the
 * download links. StartUpdate copies the packaged version data when it is newer, and a coroutine
 * on the given MonoBehaviour then fetches the server version, asks about mobile data where needed,
 * compares MD5 lists and downloads each changed file. Every outcome that lets play continue ends
 * in UpdateOK, and network failures go through one reused popup that offers retries and finally
 * quitting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;

public class UpdateController
{

	public int pkgVer = -1;
	public int wriVer = -1;
	public int netVer = -1;
	/// <summary>
	/// needUpdateCount 需更新的总数量
	/// </summary>
	public int needUpdateCount = 0;
	/// <summary>
	/// 正在更新的数量
	/// </summary>
	public int updateCount = 0;
	/// <summary>
	/// 更新的信息
	/// </summary>
	public string updateInfo;
	/// <summary>
	/// 检查更新是否开始
	/// </summary>
	public bool isStarted = false;
	/// <summary>
	/// 更新状态值: 1为更新完毕
	/// </summary>
	public int updateStep = 0;
	private MonoBehaviour ticker;
	private int localVersion = 0;
	private string netVersionStr = "";
	private string localMD5Str;

	private string MD5File = "MD5File.csv";
	private string VersionFile = "Version.txt";
	/// <summary>
	/// This value is taken once when the controller is built and is appended after "?random=" to
	/// every request, so all requests share it.
	/// </summary>
	private long UrlAddNum = DateTime.Now.Ticks;
	private string UrlAddStr = "?random=";
	private UpdateView view;

	private int localUpperVersion = 0;
	private int netUpperVersion = 0;

	private string DownloadLinkFile = "DownloadLinkText.txt";
	private string[] _downloadLink = new string[10];

	private string localGameResourcesStr;
	//里面记录了客户端已经拥有的包
	public string defaultList = "|1|3|4|7|8|9|10|";
	private string url = "http://" + PathMgr.Inst.ResSeverAddress + "/resource/Android/";
	//net
	private int tryCount;

	public UpdateController (MonoBehaviour tick)
	{
		ticker = tick;
		OpenViewResult ();
		LoadText();
	}
	public static bool enabled = false;
	// Use this for initialization
	private void OpenViewResult(){
		string openGameList = PlayerPrefs.GetString("OpenGameList");
		if (openGameList.Length > 0) {
			defaultList = openGameList;
		}else{
			PlayerPrefs.SetString("OpenGameList",defaultList);
		}
		// Wrapping package numbers in bars keeps a lookup for "|1|" from matching inside "|10|".
		// Appending "0|" admits files that name no package, giving "|1|3|4|7|8|9|10|0|" by
		// default; the appended part is not saved back to PlayerPrefs.
		defaultList += "0|";
		GameObject view =  GameObject.Find("StartDlg");
		this.view = view.AddComponent<UpdateView>();
		this.view.SetData(this);
		this.view.Show();
	}

	/// <summary>
	/// 启用检查更新
	/// </summary>
	public void StartUpdate()
	{
		updateStep = 0;
		// Because enabled is static and starts false, the check is skipped and completion is
		// reported at once unless it has been set. A second call while a check has started also
		// goes straight to UpdateOK.
		if(enabled && !isStarted){
			CopyPkgCfgToWriteablePath();
			ticker.StartCoroutine(CheckVersion());
			isStarted = true;
		}else{
			UpdateOK();
		}
	}

	/// <summary>
	/// 更新进度
	/// </summary>
	public float Progress
	{
		get
		{
			// For example, 3 of 12 files saved gives 0.25, and the value is 0 until a count is
			// known.
			if(needUpdateCount>0) return (float)updateCount / needUpdateCount;
			return 0;
		}
	}

	public void SetProgressBarRate(float value){
		view.SetProgressRate (value);
	}

	public void TmpPreloadFinish(float value){
		view.SetProgressRate (value);
	}

	public void GameStart(){
		view.Destroy();
		// The Lua function is called only if the script manager returns one named OnProgress.
		LuaInterface.LuaFunction func = LuaScriptMgr.Instance.GetLuaFunction ("OnProgress");
		if (func != null) {
			func.Call ();
		}
	}

	public void SetTransform(){
		view.transform.SetAsLastSibling ();
	}

	/// <summary>
	/// 拷贝包的资源进去
	/// </summary>
	private void CopyPkgCfgToWriteablePath()
	{
		string pkgVersionStr = FileMgr.Inst.ReadFile(PathMgr.Inst.PkgPath + VersionFile);
		string wriVersionStr = FileMgr.Inst.ReadFile(PathMgr.Inst.WriteableLoadPath + VersionFile);

		//pkgResource 里包含资源和版本4  wriResource 里包含资源和版本2数组可能为1
		string[] pkgResource = new string[2];
		string[] wriResource = new string[2];

		if(!string.IsNullOrEmpty(pkgVersionStr)) {
			pkgResource = pkgVersionStr.Split(',');
			pkgVer = int.Parse(pkgResource[0]);
		}

		if(!string.IsNullOrEmpty(wriVersionStr)) {
			wriResource = wriVersionStr.Split(',');
			wriVer = int.Parse(wriResource[0]);
		}

		// Version files hold a main version and an optional upper version separated by a comma,
		// such as "12,3". With no packaged version, both local versions stay 0, so any positive
		// server version counts as newer.
		if(string.IsNullOrEmpty(pkgVersionStr))
		{
			Debug.LogWarning("Pkg Version is missing!");
			localVersion = 0;
			return;
		}

		// The packaged files win when nothing is stored yet or their version is higher. The MD5
		// text read here stays in localMD5Str for DoUpdate.
		if(string.IsNullOrEmpty(wriVersionStr) || pkgVer>wriVer){
			Debug.Log("Copy PkgCfg to WriteablePath!");
			localMD5Str = FileMgr.Inst.ReadFile(PathMgr.Inst.PkgPath + MD5File);
			if(!FileMgr.Inst.SaveFile(PathMgr.Inst.WriteablePath + MD5File, localMD5Str)) {
				// A failed copy throws out of StartUpdate before the coroutine starts and before
				// isStarted is set.
				throw new Exception("Copy MD5 File failure!");
			}
			if(!FileMgr.Inst.SaveFile(PathMgr.Inst.WriteablePath + VersionFile, pkgVersionStr)) {
				throw new Exception("Copy Version File failure!");
			}
			localVersion = pkgVer;
			if(pkgResource.Length > 1){
				localUpperVersion = int.Parse(pkgResource[1]);
			}else{
				localUpperVersion = 0;
			}
		}
		else {
			localVersion = wriVer;
			if(wriResource.Length > 1){
				localUpperVersion = int.Parse(wriResource[1]);
			}else{
				localUpperVersion = 0;
			}
		}	
	}

	/// <summary>
	/// PkgVersion比较ServerVersion
	/// </summary>
	private IEnumerator CheckVersion()
	{
		using(WWW www = new WWW(url + VersionFile + UrlAddStr + UrlAddNum)) {
			yield return www;
			if(!string.IsNullOrEmpty(www.error)) {	
				RetryOrLeavePopup ();
				Debug.LogWarning("Try "+tryCount+" Time ! Get Server Version :" + www.error);
				yield break;
			}
			string[] ver = www.text.Split(',');
			netVersionStr = www.text;
			netVer = int.Parse(ver[0]);
			if(ver.Length > 1){
				netUpperVersion = int.Parse(ver[1]);
			}else{
				netUpperVersion = 0;
			}
		}
		// A higher server upper version ends the check with a popup whose confirm opens a download
		// link and quits, and the main versions are then not compared.
		if(netUpperVersion>localUpperVersion){
			VersionTooOldPopup(view.notificationGO);
			yield break;
		}
		// An equal or older server version counts as up to date.
		if(netVer > localVersion) {
			CheckNetCondition();
		}else if(netVer == localVersion){
			UpdateOK();
		}else if(netVer < localVersion) {
			Debug.LogWarning("Pkg Version Over ServerVersion!");
			UpdateOK();
		}
	}

	/// <summary>
	/// 用户选择不更新，退出游戏
	/// </summary>
	private void StartHotFix(bool option) {
		if (option) {
			ticker.StartCoroutine(DoUpdate());
		}else{
			Application.Quit();
		}
	}

	/// <summary>
	/// 3G模式是否继续热更新下载
	/// </summary>
	/// <returns>The update.</returns>
	private IEnumerator DoUpdate()
	{
		Dictionary<string,MD5Object> needUpdate = new Dictionary<string,MD5Object>();
		// localMD5Str is still empty at this point unless CopyPkgCfgToWriteablePath has just
		// copied the packaged list.
		if(string.IsNullOrEmpty(localMD5Str)) {
			localMD5Str = FileMgr.Inst.ReadFile(PathMgr.Inst.WriteableLoadPath + MD5File);
		}
		MD5Map netMD5Map;
		using(WWW www = new WWW(url + MD5File + UrlAddStr + UrlAddNum)) {
			yield return www;
			if(!string.IsNullOrEmpty(www.error)) {
				Debug.LogWarning("Get Server MD5File: " + www.error);
				RetryOrLeavePopup ();
				yield break;
			}
			netMD5Map = new MD5Map(www.text);
		}	
		if(!string.IsNullOrEmpty(localMD5Str)) {
			MD5Map localMD5Map = new MD5Map(localMD5Str);
			foreach(KeyValuePair<string,MD5Object> kvp in netMD5Map) {
				MD5Object netMD5Obj = kvp.Value;
				string list = netMD5Obj.list;
				if (string.IsNullOrEmpty(list)) {
					list = "0";
				}
				// Only files in packages listed in defaultList are compared, and an entry with no
				// package counts as package 0. When there is no local list, the other branch
				// queues every server entry without this filter.
				if( !defaultList.Contains("|"+list+"|")){
					continue;
				}
				MD5Object localMD5Obj;
				if(localMD5Map.TryGetValue(kvp.Key, out localMD5Obj)) {
					netMD5Obj.path = localMD5Obj.path;
					if(localMD5Obj.md5 == netMD5Obj.md5) {
						continue;
					}
					needUpdate.Add(netMD5Obj.key, netMD5Obj);
				}
				else {
					needUpdate.Add(netMD5Obj.key, netMD5Obj);
				}
			}
		}
		else {
			foreach(KeyValuePair<string,MD5Object> kvp in netMD5Map) {
				MD5Object netMD5Obj = kvp.Value;
				needUpdate.Add(netMD5Obj.key, netMD5Obj);
			}
		}
		
		needUpdateCount = needUpdate.Count;
		Debug.Log("需要更新的文件总数:" + needUpdateCount);
		// With nothing to download, the server map and version are saved at once. The loop below
		// then has no entries, and the failure check sees 0 < 0 as false.
		if(needUpdateCount == 0)
		{
			netMD5Map.Save(PathMgr.Inst.WriteablePath);
			FileMgr.Inst.SaveFile(PathMgr.Inst.WriteablePath + VersionFile, netVersionStr);
			UpdateOK();
		}
		foreach(KeyValuePair<string,MD5Object> pair in needUpdate) {
			if(enabled){
				MD5Object netMD5Obj = pair.Value;
				// Each key comes from the server list and is joined to the writable path, so a key
				// that resolves outside it, such as one starting with "../", stops the whole run.
				if(!IsInsideFolder(PathMgr.Inst.WriteablePath, netMD5Obj.key)) {
					Debug.LogError("Invalid resource path: " + netMD5Obj.key);
					break;
				}
				string updateUrl = url + netMD5Obj.key;
				using(WWW wwwData = new WWW(updateUrl + UrlAddStr + UrlAddNum)) {
					yield return wwwData;
					if(!string.IsNullOrEmpty(wwwData.error)) {
						Debug.LogError(wwwData.error + " Failed @ " + updateUrl);
						// A failed download stops the loop, and the files that remain are counted
						// as missing below.
						break;
					}
					
					// The && stops at a hash mismatch, so those bytes are never written. Such a
					// file is skipped without stopping the loop and leaves updateCount short.
					bool saved = FileMgr.Inst.GetBytesHash(wwwData.bytes) == netMD5Obj.md5
						&& FileMgr.Inst.SaveFile(PathMgr.Inst.WriteablePath + netMD5Obj.key, wwwData.bytes);
					
					if(saved) {
						netMD5Obj.path = PathMgr.Inst.WriteablePath + netMD5Obj.key;
						updateCount++;
						updateInfo = netMD5Obj.key + " " + updateCount + "/" + needUpdateCount;
						if(updateCount >= needUpdateCount) {
							// The map and version are written only after the last file is saved.
							// An interrupted run therefore leaves the earlier ones on disk, and
							// the next check still finds the update.
							netMD5Map.Save(PathMgr.Inst.WriteablePath);
							FileMgr.Inst.SaveFile(PathMgr.Inst.WriteablePath + VersionFile, netVersionStr);
							Debug.Log("\n更新完毕 !");
							UpdateOK();
						}
					}
				}
			}

		}
		// updateCount restarts at 0 because a retry runs CheckVersion again and compares
		// everything from the start.
		if(enabled && updateCount < needUpdateCount) {
			//下载或保存失败: 再连一次, 从头更新
			updateCount = 0;
			RetryOrLeavePopup ();
			Debug.LogWarning("Try "+tryCount+" Time ! Update failed");
		}
	}
	
	/// <summary>
	/// Resolves both paths, including any ".." parts, and tests whether the result starts with the
	/// base directory plus one separator; the separator stops "/data/app" from matching
	/// "/data/app2/x". An empty relative path, or any exception during resolution, gives false. An
	/// empty base falls back to the current directory.
	/// </summary>
	private static bool IsInsideFolder(string baseDir, string relative)
	{
		if(string.IsNullOrEmpty(relative)) {
			return false;
		}
		try {
			bool noBase = string.IsNullOrEmpty(baseDir);
			string root = Path.GetFullPath(noBase ? "." : baseDir);
			root = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string full = Path.GetFullPath(noBase ? relative : baseDir + relative);
			return full.StartsWith(root, StringComparison.Ordinal);
		} catch(Exception) {
			return false;
		}
	}

	/// <summary>
	/// 检查下当前的网络状态
	/// </summary>
	private void CheckNetCondition()
	{
		// Only two kinds of connection are handled: a local-network connection downloads at once,
		// and a carrier connection asks first through the popup.
		if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			StartHotFix(true);
		}
		if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
			NetConditionPopup(view.notificationGO);
		}
	}

	/// <summary>
	/// Flow tips
	/// </summary>
	/// <param name="go">Go.</param>
	private void NetConditionPopup(UnityEngine.Object obj = null){
		InfomationPopupView view = PopupView (obj);
		view.SetCallback (StartHotFix);
		view.Show ();
		view.SetContent("然而你使用的并不是wifi，流量很要命哦");
	}

	/// <summary>
	/// Versions the too old popup.
	/// </summary>
	/// <param name="go">Go.</param>
	private void VersionTooOldPopup(UnityEngine.Object obj = null){
		InfomationPopupView view = PopupView (obj);
		view.SetCallback (OpenURL);
		view.Show ();
		view.SentContentExit("亲，版本太老了，快去更新哟!\r\n更多资讯关注news.game.example");
	}
	//通知栏上只有一个弹窗: 已有的就再用
	private InfomationPopupView PopupView(UnityEngine.Object obj){
		GameObject go = obj as GameObject;
		GameObject parent = GameObject.Find ("Canvas");
		go.transform.SetParent (parent.transform, false);
		Vector3 pos = go.transform.localPosition;
		// Each call adds another 1200 to the z position, so the offset builds up as the popup is
		// reused.
		go.transform.localPosition = new Vector3 (pos.x, pos.y, pos.z + 3 * 400);
		// The same notificationGO and its component serve every popup, so each new popup replaces
		// the previous callback.
		InfomationPopupView view = go.GetComponent<InfomationPopupView>();
		if (view == null) {
			view = go.AddComponent<InfomationPopupView>();
		}
		return view;
	}
	//连网失败: 前两次再给个机会, 第三次离开
	private void RetryOrLeavePopup(){
		// tryCount is never reset, so failures add up across retries. The first and second
		// failures offer another try, and the third only offers to quit.
		tryCount++;
		if (tryCount < 3) {
			TryToConnectNetPopup (view.notificationGO);
		} else {
			LeaveGamePopup (view.notificationGO);
		}
	}
	//再给个机会让你连一次网
	private void TryToConnectNetPopup(UnityEngine.Object obj = null){
		InfomationPopupView view = PopupView (obj);
		view.SetCallback (CheckVersionAgain);
		view.Show ();
		view.SentContentExit("陛下，连接网络失败"+tryCount+"次了，奴婢做不到啊");
	}
	//啊，我尽力了
	private void LeaveGamePopup(UnityEngine.Object obj = null){
		InfomationPopupView view = PopupView (obj);
		view.SetCallback (QuitGame);
		view.Show ();
		view.SentContentExit("陛下，奴婢实在是做不到啊");
	}
	
	/// <summary>
	/// Updates the OK.
	/// </summary>
	private void UpdateOK(){
		updateStep = 1;
		// SendMessage calls a method named WhenUpdateCompleted on the ticker's GameObject, and
		// Unity logs an error if no such method exists.
		ticker.SendMessage("WhenUpdateCompleted");
	}

	/// <summary>
	/// Raises the quit game event.
	/// </summary>
	private void QuitGame(bool option){
		Application.Quit();
	}

	private void CheckVersionAgain(bool option){
		ticker.StartCoroutine(CheckVersion());
	}

	private void OpenURL(bool option){
		// The platform value is a 1-based index into the lines of the links file, so a value of 1
		// opens the first line.
		Application.OpenURL (_downloadLink [SDKMgr.Inst.GetPlatformData () - 1]);
		Application.Quit ();
	}

	/// <summary>
	/// Reads the download link *.txt
	/// </summary>
	private void LoadText(){
		string strs = FileMgr.Inst.ReadFile(PathMgr.Inst.PkgPath + DownloadLinkFile);
		if(!string.IsNullOrEmpty(strs)){
			// If the file is missing or empty, the array keeps its ten null entries.
			_downloadLink = strs.Split('\n');
		}
	}
}
