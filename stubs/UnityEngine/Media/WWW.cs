// Stand-in for the Unity engine: WWW and WWWForm (HTTP GET/POST with HttpClient, file:// and plain paths read as files).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly string m_Boundary = "----UnityFormBoundary" + Guid.NewGuid().ToString("N");
		readonly MemoryStream m_Parts = new MemoryStream();
		readonly List<string> m_Fields = new List<string>();
		bool m_HasBinary;

		public void AddField(string fieldName, string value)
		{
			WritePart("Content-Disposition: form-data; name=\"" + fieldName + "\"\r\nContent-Type: text/plain; charset=\"utf-8\"", Encoding.UTF8.GetBytes(value ?? ""));
			m_Fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value ?? ""));
		}

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			m_HasBinary = true;
			WritePart("Content-Disposition: form-data; name=\"" + fieldName + "\"; filename=\"" + (fileName ?? fieldName + ".dat") + "\"\r\nContent-Type: " + (mimeType ?? "application/octet-stream"), contents ?? new byte[0]);
		}

		void WritePart(string head, byte[] body)
		{
			byte[] h = Encoding.UTF8.GetBytes("--" + m_Boundary + "\r\n" + head + "\r\n\r\n");
			m_Parts.Write(h, 0, h.Length);
			m_Parts.Write(body, 0, body.Length);
			m_Parts.Write(new byte[] { 13, 10 }, 0, 2);
		}

		// Plain fields only go url-encoded; with a file the form is multipart, as the engine sends it.
		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = m_HasBinary ? "multipart/form-data; boundary=" + m_Boundary : "application/x-www-form-urlencoded";
				return h;
			}
		}

		public byte[] data
		{
			get
			{
				if (!m_HasBinary) return Encoding.UTF8.GetBytes(string.Join("&", m_Fields.ToArray()));
				MemoryStream all = new MemoryStream();
				m_Parts.WriteTo(all);
				byte[] end = Encoding.UTF8.GetBytes("--" + m_Boundary + "--\r\n");
				all.Write(end, 0, end.Length);
				return all.ToArray();
			}
		}
	}

	// The request runs in the background; isDone turns true once it has finished, so a coroutine
	// that yields the WWW resumes in a later frame.
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false });

		readonly string m_Url;
		readonly Task m_Task;
		byte[] m_Bytes;
		string m_Error;
		AssetBundle m_Bundle;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

		WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_Url = url;
			m_Task = Task.Run(() => Fetch(postData, headers));
		}

		async Task Fetch(byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				if (!m_Url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !m_Url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				{
					string path = m_Url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(m_Url.Substring(7)) : m_Url;
					if (!File.Exists(path)) { m_Error = "Couldn't open file " + path; return; }
					m_Bytes = File.ReadAllBytes(path);
					return;
				}
				HttpResponseMessage resp;
				if (postData == null)
					resp = await client.GetAsync(m_Url);
				else
				{
					ByteArrayContent content = new ByteArrayContent(postData);
					foreach (KeyValuePair<string, string> kv in headers)
						if (kv.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
							content.Headers.ContentType = MediaTypeHeaderValue.Parse(kv.Value);
						else
							content.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
					resp = await client.PostAsync(m_Url, content);
				}
				using (resp)
				{
					m_Bytes = await resp.Content.ReadAsByteArrayAsync();
					if ((int)resp.StatusCode >= 400)
						m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				Exception inner = e.InnerException ?? e;
				m_Error = inner.Message;
			}
			finally
			{
				if (m_Bytes == null) m_Bytes = new byte[0];
			}
		}

		public string url { get { return m_Url; } }
		public bool isDone { get { return m_Task.IsCompleted; } }
		public override bool keepWaiting { get { return !isDone; } }

		void Wait() { m_Task.Wait(); }

		public string error { get { Wait(); return m_Error; } }
		public byte[] bytes { get { Wait(); return m_Bytes; } }
		public string text { get { Wait(); return TextAsset.DecodeText(m_Bytes); } }

		// A new texture each time; bytes that are not an image give the engine's small error texture.
		public Texture2D texture
		{
			get
			{
				Texture2D tex = new Texture2D(2, 2);
				LoadImageIntoTexture(tex);
				return tex;
			}
		}

		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (!tex.LoadImage(bytes))
			{
				tex.Resize(8, 8);
				Color32[] red = new Color32[64];
				for (int i = 0; i < red.Length; i++) red[i] = new Color32(255, 0, 0, 255);
				tex.SetPixels32(red);
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (m_Bundle == null && string.IsNullOrEmpty(error))
					m_Bundle = AssetBundle.FromBytes(bytes, Path.GetFileName(m_Url));
				return m_Bundle;
			}
		}

		/// <summary>
		/// Dispose has an empty body in this stub, so a running request is neither aborted nor
		/// released, unlike Unity, where Dispose aborts a download still in progress and frees the
		/// object's resources.
		/// </summary>
		public void Dispose() { }
	}
}
