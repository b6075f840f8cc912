// Stand-in for the Unity engine: AssetBundle, read from a zip file whose entries are the assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	// An entry is found by its path, its file name or its file name without the extension, ignoring
	// case. Images load as Texture2D, fonts as Font placeholders, everything else as TextAsset.
	public class AssetBundle : Object
	{
		readonly List<KeyValuePair<string, byte[]>> m_Entries = new List<KeyValuePair<string, byte[]>>();
		readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();

		internal static AssetBundle FromBytes(byte[] bytes, string name)
		{
			try
			{
				AssetBundle bundle = new AssetBundle();
				bundle.name = name;
				using (ZipArchive zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
					foreach (ZipArchiveEntry e in zip.Entries)
					{
						if (e.FullName.EndsWith("/")) continue;
						MemoryStream ms = new MemoryStream();
						using (Stream s = e.Open()) s.CopyTo(ms);
						bundle.m_Entries.Add(new KeyValuePair<string, byte[]>(e.FullName, ms.ToArray()));
					}
				return bundle;
			}
			catch (InvalidDataException)
			{
				Debug.LogError("The AssetBundle '" + name + "' can't be loaded because it is not a valid AssetBundle.");
				return null;
			}
		}

		int Find(string name)
		{
			for (int i = 0; i < m_Entries.Count; i++)
			{
				string path = m_Entries[i].Key, file = Path.GetFileName(path);
				if (string.Equals(path, name, StringComparison.OrdinalIgnoreCase) || string.Equals(file, name, StringComparison.OrdinalIgnoreCase)
					|| string.Equals(Path.GetFileNameWithoutExtension(file), name, StringComparison.OrdinalIgnoreCase))
					return i;
			}
			return -1;
		}

		public Object Load(string name)
		{
			int index = Find(name);
			if (index < 0) return null;
			string path = m_Entries[index].Key;
			Object obj;
			if (m_Loaded.TryGetValue(path, out obj)) return obj;
			string ext = Path.GetExtension(path).ToLowerInvariant();
			string assetName = Path.GetFileNameWithoutExtension(path);
			if (ext == ".png" || ext == ".jpg" || ext == ".jpeg")
			{
				Texture2D tex = new Texture2D(2, 2);
				if (!tex.LoadImage(m_Entries[index].Value)) return null;
				obj = tex;
			}
			else if (ext == ".ttf" || ext == ".otf")
				obj = new Font();
			else
				obj = new TextAsset(m_Entries[index].Value);
			obj.name = assetName;
			m_Loaded[path] = obj;
			return obj;
		}

		// After Unload the bundle holds nothing; with true the assets it loaded are released too.
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
				foreach (Object o in m_Loaded.Values) Object.DestroyImmediate(o);
			m_Entries.Clear();
			m_Loaded.Clear();
		}
	}
}
