/*
 * Reads files under the StreamingAssets Config folder. ReadCfgFile reads UTF-8 text through File;
 * ReadBytes uses WWW, spins until the request finishes, and on error logs it and returns an empty
 * array.
 */
using UnityEngine;
using LitJson;
using System.IO;

public class FileHelper
{
    static string dir = string.Empty;
    static FileHelper()
    {
        dir = Application.streamingAssetsPath + "/Config/";
    }

    public static string ReadCfgFile(string path)
    {
        return File.ReadAllText(dir + path, System.Text.Encoding.UTF8);
    }

    public static byte[] ReadBytes(string path)
    {
        using (WWW www = new WWW(dir + path))
        {
            while (!www.isDone) { }
            if (string.IsNullOrEmpty(www.error))
            {
                return www.bytes;
            }
            Debug.Log(string.Format("ReadFile Path: {0} ReadFile Error {1}", path, www.error));
        }
        return new byte[0];
    }
}
