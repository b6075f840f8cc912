// Stand-in for the Unity engine: Texture and Texture2D (real pixels; JPG/PNG through SkiaSharp).
using System;
using SkiaSharp;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12 }

	public class Texture : Object
	{
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	// Pixels are stored row by row from the bottom row up, as the engine does: (0,0) is bottom-left.
	public class Texture2D : Texture
	{
		int m_Width, m_Height;
		Color32[] m_Pixels;
		TextureFormat m_Format;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height, format, mipmap, false) { }
		/// <summary>
		/// The mipmap and linear arguments are ignored, so only one level of pixels is kept,
		/// whereas Unity allocates a mip chain when mipmap is true.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
		{
			m_Format = format;
			Allocate(width, height);
		}

		void Allocate(int width, int height)
		{
			m_Width = Math.Max(width, 0);
			m_Height = Math.Max(height, 0);
			m_Pixels = new Color32[m_Width * m_Height];
		}

		public override int width { get { return m_Width; } }
		public override int height { get { return m_Height; } }

		bool HasAlpha { get { return m_Format != TextureFormat.RGB24 && m_Format != TextureFormat.RGB565 && m_Format != TextureFormat.DXT1; } }

		Color32 Store(Color32 c)
		{
			if (!HasAlpha) c.a = 255;
			return c;
		}

		public Color GetPixel(int x, int y)
		{
			if (m_Pixels.Length == 0) return new Color(0, 0, 0, 0);
			// Out-of-range coordinates are always clamped to the edge here, whereas Unity clamps
			// or repeats them according to the texture's wrap mode.
			x = Mathf.Clamp(x, 0, m_Width - 1);
			y = Mathf.Clamp(y, 0, m_Height - 1);
			return m_Pixels[y * m_Width + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
			m_Pixels[y * m_Width + x] = Store(color);
		}

		public Color[] GetPixels() { return GetPixels(0, 0, m_Width, m_Height); }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			CheckBlock(x, y, blockWidth, blockHeight);
			Color[] result = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					result[j * blockWidth + i] = m_Pixels[(y + j) * m_Width + x + i];
			return result;
		}

		public void SetPixels(Color[] colors) { SetPixels(0, 0, m_Width, m_Height, colors); }
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			CheckBlock(x, y, blockWidth, blockHeight);
			if (colors == null || colors.Length < blockWidth * blockHeight)
				throw new ArgumentException("Texture2D.SetPixels: array size does not match the block");
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					m_Pixels[(y + j) * m_Width + x + i] = Store(colors[j * blockWidth + i]);
		}

		public Color32[] GetPixels32() { return (Color32[])m_Pixels.Clone(); }
		public void SetPixels32(Color32[] colors)
		{
			if (colors == null || colors.Length < m_Pixels.Length)
				throw new ArgumentException("Texture2D.SetPixels32: array size does not match the texture");
			for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = Store(colors[i]);
		}

		void CheckBlock(int x, int y, int w, int h)
		{
			if (x < 0 || y < 0 || w < 0 || h < 0 || x + w > m_Width || y + h > m_Height)
				throw new ArgumentException("Texture2D: block " + x + "," + y + " " + w + "x" + h + " is outside " + m_Width + "x" + m_Height);
		}

		// Nothing is uploaded anywhere: the pixels above are the texture.
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

		// As in the engine, the contents after a resize are undefined; here they are cleared.
		public bool Resize(int width, int height) { Allocate(width, height); return true; }
		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { m_Format = format; Allocate(width, height); return true; }

		// There is no renderer: the screen is the image the host sets (EngineHost.ScreenImage, rows
		// bottom-up as the screen's), opaque black where there is none.
		public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, true); }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			Texture2D screen = EngineHost.ScreenImage;
			int w = (int)source.width, h = (int)source.height;
			for (int j = 0; j < h; j++)
				for (int i = 0; i < w; i++)
				{
					int x = destX + i, y = destY + j, sx = (int)source.x + i, sy = (int)source.y + j;
					if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
						m_Pixels[y * m_Width + x] = screen != null && sx >= 0 && sy >= 0 && sx < screen.m_Width && sy < screen.m_Height
							? screen.m_Pixels[sy * screen.m_Width + sx] : new Color32(0, 0, 0, 255);
				}
		}

		public byte[] EncodeToPNG() { return Encode(SKEncodedImageFormat.Png, 100); }
		public byte[] EncodeToJPG() { return EncodeToJPG(75); }
		public byte[] EncodeToJPG(int quality) { return Encode(SKEncodedImageFormat.Jpeg, Mathf.Clamp(quality, 1, 100)); }

		byte[] Encode(SKEncodedImageFormat fmt, int quality)
		{
			if (m_Width == 0 || m_Height == 0) return null;
			SKAlphaType alpha = fmt == SKEncodedImageFormat.Jpeg ? SKAlphaType.Opaque : SKAlphaType.Unpremul;
			using (SKBitmap bmp = new SKBitmap(new SKImageInfo(m_Width, m_Height, SKColorType.Rgba8888, alpha)))
			{
				byte[] raw = new byte[m_Width * m_Height * 4];
				for (int y = 0; y < m_Height; y++)
				{
					int src = (m_Height - 1 - y) * m_Width, dst = y * m_Width * 4;
					for (int x = 0; x < m_Width; x++)
					{
						Color32 c = m_Pixels[src + x];
						raw[dst++] = c.r; raw[dst++] = c.g; raw[dst++] = c.b; raw[dst++] = c.a;
					}
				}
				System.Runtime.InteropServices.Marshal.Copy(raw, 0, bmp.GetPixels(), raw.Length);
				using (SKData data = bmp.Encode(fmt, quality))
					return data == null ? null : data.ToArray();
			}
		}

		// Decodes a JPG or PNG; the texture takes the image's size. Returns false for anything else.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length == 0) return false;
			using (SKCodec codec = SKCodec.Create(new SKMemoryStream(data)))
			{
				if (codec == null) return false;
				SKImageInfo info = new SKImageInfo(codec.Info.Width, codec.Info.Height, SKColorType.Rgba8888, SKAlphaType.Unpremul);
				using (SKBitmap bmp = SKBitmap.Decode(codec, info))
				{
					if (bmp == null) return false;
					// A PNG gives RGBA32 here, whereas Unity loads PNG files as ARGB32; a JPG
					// gives RGB24 in both.
					m_Format = codec.EncodedFormat == SKEncodedImageFormat.Jpeg ? TextureFormat.RGB24 : TextureFormat.RGBA32;
					Allocate(bmp.Width, bmp.Height);
					byte[] raw = new byte[m_Width * m_Height * 4];
					System.Runtime.InteropServices.Marshal.Copy(bmp.GetPixels(), raw, 0, raw.Length);
					for (int y = 0; y < m_Height; y++)
					{
						int src = y * m_Width * 4, dst = (m_Height - 1 - y) * m_Width;
						for (int x = 0; x < m_Width; x++, src += 4)
							m_Pixels[dst + x] = new Color32(raw[src], raw[src + 1], raw[src + 2], raw[src + 3]);
					}
					return true;
				}
			}
		}
	}
}
