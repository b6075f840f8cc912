/*
 * Builds the packaged and writable Android resource paths from the application data folders and
 * reads server addresses from a '|'-separated config file. GetResPath resolves a resource key to
 * either the packaged copy or a downloaded one listed in an MD5 map. It returns packaged paths
 * until UpdateResMap has loaded that map.
 */
using UnityEngine;
using System;

public class PathMgr
{
    public const string VersionFile = "Version.txt";
    public const string MD5File = "MD5File.csv";
    public const string GameResourcsFile = "GameResourcesList.csv";
    public const string UrlAddStr = "?random=";
    public const string header = "file:///";
    public string ResSeverAddress;
    public string UseServerAddress;
    public string AppSeverAddress;
    public string AppSeverPort;
    private static PathMgr _inst = null;
    private string pkgPath;
    private string writeablePath;
    private string writeableLoadPath;

    private MD5Map resMap;

    public PathMgr()
    {
        // Packaged resources live under streamingAssets/Resources/Android/, writable ones under
        // persistentDataPath/Resources/Android/.
        string streamingAssets = Application.streamingAssetsPath + "/Resources/";
        writeablePath = Application.persistentDataPath + "/Resources/";
		string platform="Android/";
        pkgPath = streamingAssets + platform;
        writeablePath += platform;

        writeableLoadPath = header + writeablePath;
        string serverCfg = FileMgr.Inst.ReadFile(Application.streamingAssetsPath + "/Config/ServerCfg.txt");
        // Values sit at indices 1, 3, 5 and 7, so the file must split into at least six fields;
        // with fewer than eight, UseServerAddress falls back to a built-in default.
        string[] serverCfgFields = serverCfg.Split('|');
        ResSeverAddress = serverCfgFields[1];
        AppSeverAddress = serverCfgFields[3];
        AppSeverPort = serverCfgFields[5];
        if (serverCfgFields.Length >= 8) 
        {
            UseServerAddress = serverCfgFields[7];
        }
        else 
        {
            UseServerAddress = "203.0.113.10:9040";
        }
        Debug.Log("资源服务器地址:" + ResSeverAddress + " 应用服务器地址:" + AppSeverAddress + ":" + AppSeverPort + "用户服务器地址:" + UseServerAddress);
    }

    public static PathMgr Inst
    {
        get { return _inst == null ? _inst = new PathMgr() : _inst; }
    }

    public string PkgPath
    {
        get { return pkgPath; }
    }

    public string WriteablePath
    {
        get { return writeablePath; }
    }

    public string WriteableLoadPath
    {
        get { return writeableLoadPath; }
    }

    /// <summary>
    /// 只有在Res更新时调用
    /// </summary>
    public void UpdateResMap()
    {
        // Does nothing unless UpdateController.enabled, in which case resMap stays null and
        // GetResPath keeps returning packaged paths.
        if (UpdateController.enabled)
        {
            resMap = new MD5Map(FileMgr.Inst.ReadFile(Inst.WriteableLoadPath + MD5File));
        }
    }

    public string GetResPath(string resKey)
    {
        string pkgResPath = pkgPath + resKey;
        if (resMap == null)
        {
            return pkgResPath;
        }

        MD5Object md5Obj;
        if (resMap.TryGetValue(resKey, out md5Obj))
        {
            if (md5Obj.path != string.Empty)
            {
                return "file://" + md5Obj.path;
            }
            else
            {
                return pkgResPath;
            }
        }
        else
        {
            return pkgResPath;
        }

    }
}
