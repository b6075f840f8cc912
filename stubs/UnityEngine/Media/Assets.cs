// Stand-in for the Unity engine: asset types Sprite, TextAsset, Font, Shader and Material.
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class Sprite : Object
	{
		Texture2D m_Texture;
		Rect m_Rect;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite s = new Sprite();
			s.m_Texture = texture;
			s.m_Rect = rect;
			if (texture != null) s.name = texture.name;
			return s;
		}

		public Texture2D texture { get { return m_Texture; } }
		public Rect rect { get { return m_Rect; } }
	}

	public class TextAsset : Object
	{
		byte[] m_Bytes;

		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

		public byte[] bytes { get { return m_Bytes; } }
		// Read as UTF-8, a byte order mark dropped.
		public string text { get { return DecodeText(m_Bytes); } }

		internal static string DecodeText(byte[] bytes)
		{
			if (bytes == null) return null;
			using (StreamReader r = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true))
				return r.ReadToEnd();
		}
	}

	// No glyphs here: a font is a named placeholder.
	public class Font : Object
	{
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public Material(Shader shader) { this.shader = shader; }

		public Shader shader { get; set; }
		public Vector2 mainTextureOffset { get; set; }
	}
}
