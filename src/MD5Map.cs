/*
 * Keeps a table of MD5Object records keyed by their key field, loaded from comma-separated text by
 * DoInit and written back one record per line by Save. Each line round-trips through
 * MD5Object.ToString and MD5Object.TryParse, so a record survives a save and reload only if none
 * of its five fields contains a comma.
 */
using System.Collections.Generic;
using System.IO;
using System;
using UnityEngine;

public class MD5Map : Dictionary<string, MD5Object>
{
    private string fileName = "MD5File.csv";

    public MD5Map() { }

    public MD5Map(string text)
    {
        DoInit(text);
    }

    public void Save(string path)//大厅目录下Hall/Resources/tab/MD5File.csv
    {
        StreamWriter sw = null;
        try
        {
            if(!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // path is joined to the file name by plain concatenation, so it must already end with
            // a directory separator; any failure here or while writing is only logged, never
            // thrown.
            sw = new StreamWriter(path + fileName);
            foreach (MD5Object obj in this.Values)
            {
                string line = obj.ToString();
                sw.WriteLine(line);
            }
        }
        catch (Exception e)
        {
            Debug.Log("save md5 file err: " + e);
        }
        finally
        {
            if (sw != null)
            {
                sw.Flush();
                sw.Close();
            }
        }
    }

    public void DoInit(string text)
    {
        this.Clear();
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        // Windows line endings are normalised first so no field keeps a trailing carriage return;
        // blank or malformed lines then fail TryParse and are skipped.
        text = text.Replace("\r\n", "\n");
        string[] lines = text.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            MD5Object obj = MD5Object.TryParse(lines[i]);
            if (obj != null)
                try
                {
                    // On a repeated key Add throws, so the first record with that key is kept and
                    // each later one is only logged.
                    this.Add(obj.key, obj);
                }
                catch (Exception)
                {
                    Debug.Log(obj.key + "  duplicate!");
                }
        }
    }
}

public class MD5Object
{
    public string key;
    public string md5;
    public string path;
    public string list;
    public string size;

    public MD5Object()
    {
    }

    public override string ToString()
    {
        return key + "," + md5 + "," + path + "," + list + "," + size;//list:两张截图 size:截图文件大小
    }

    public static MD5Object TryParse(string data)
    {
        string[] ary = data.Split(',');
        // Exactly five fields are required; an empty line splits into one field and is rejected.
        if (ary.Length != 5)
        {
            return null;
        }
        return new MD5Object()
        {
            key = ary[0],
            md5 = ary[1],
            path = ary[2],
            list = ary[3],
            size = ary[4]
        };
    }
}
