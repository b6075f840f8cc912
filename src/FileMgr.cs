using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class FileMgr
{
	private static FileMgr _inst;

	private const string FileHeader = "file://";

	public static FileMgr Inst
	{
		get
		{
			if (_inst == null) {
				_inst = new FileMgr();
			}
			return _inst;
		}
	}

	public FileMgr ()
	{
	}

	//PathMgr.WriteableLoadPath 是 file:/// 开头的地址, 读文件时去掉
	private string LocalPath(string path)
	{
		if (path.StartsWith(FileHeader)) {
			path = path.Substring(FileHeader.Length);
		}
		return path;
	}

	//文件不存在返回空字符串
	public string ReadFile(string path)
	{
		path = LocalPath(path);
		// A missing file, an empty file and a failed read all return the empty string, so callers
		// cannot tell them apart.
		if (!File.Exists(path)) {
			return string.Empty;
		}
		try {
			return File.ReadAllText(path);
		} catch (Exception e) {
			Debug.Log("read file err: " + path + " " + e.Message);
			return string.Empty;
		}
	}

	public bool SaveFile(string path, string content)
	{
		// Null content is written as an empty file, and GetBytes adds no byte-order mark.
		return SaveFile(path, Encoding.UTF8.GetBytes(content == null ? string.Empty : content));
	}

	public bool SaveFile(string path, byte[] bytes)
	{
		try {
			path = LocalPath(path);
			string dir = Path.GetDirectoryName(path);
			// Missing parent folders are created before the write.
			if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) {
				Directory.CreateDirectory(dir);
			}
			File.WriteAllBytes(path, bytes);
			return true;
		} catch (Exception e) {
			Debug.Log("save file err: " + path + " " + e.Message);
			return false;
		}
	}

	//与MD5File.csv里的md5一致: 小写16进制
	public string GetFileHash(string path)
	{
		path = LocalPath(path);
		if (!File.Exists(path)) {
			return string.Empty;
		}
		using (FileStream fs = File.OpenRead(path))
		using (MD5 md5 = MD5.Create()) {
			return ToHex(md5.ComputeHash(fs));
		}
	}

	//下载的字节, 与MD5File.csv里的md5比较
	public string GetBytesHash(byte[] bytes)
	{
		using (MD5 md5 = MD5.Create()) {
			return ToHex(md5.ComputeHash(bytes));
		}
	}

	static string ToHex(byte[] hash)
	{
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < hash.Length; i++) {
			// Each byte becomes two lowercase hex digits, for example 0x0A gives 0a, so a 16-byte
			// MD5 yields 32 characters.
			sb.Append(hash[i].ToString("x2"));
		}
		return sb.ToString();
	}

	//文件不存在则建一个空文件, 返回文件路径
	public string CreateFile(string path)
	{
		path = LocalPath(path);
		if (!File.Exists(path)) {
			SaveFile(path, new byte[0]);
		}
		return path;
	}
}
