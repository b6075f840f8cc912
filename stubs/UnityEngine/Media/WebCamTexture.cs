// Stand-in for the Unity engine: WebCamTexture and WebCamDevice (a camera the host feeds).
using System;

namespace UnityEngine
{
	public struct WebCamDevice
	{
		string m_Name;
		bool m_Front;

		public WebCamDevice(string name, bool isFrontFacing) { m_Name = name; m_Front = isFrontFacing; }

		public string name { get { return m_Name; } }
		public bool isFrontFacing { get { return m_Front; } }
	}

	// A playing camera shows the host's frame (SetHostFrame) or, without one, a colour gradient of
	// the requested size (640x480 when none is requested). Before Play the size is 16x16, as on a device.
	public class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices = new WebCamDevice[] { new WebCamDevice("Camera 0", false), new WebCamDevice("Camera 1", true) };

		static Color32[] s_Frame;
		static int s_FrameWidth, s_FrameHeight;

		// The host's camera image, rows bottom-up; null goes back to the gradient.
		public static void SetHostFrame(Color32[] pixels, int width, int height)
		{
			if (pixels != null && pixels.Length != width * height) throw new ArgumentException("SetHostFrame: pixels do not match the size");
			s_Frame = pixels;
			s_FrameWidth = width;
			s_FrameHeight = height;
		}

		bool m_Playing;

		public WebCamTexture() { }
		public WebCamTexture(string deviceName) { this.deviceName = deviceName; }

		public string deviceName { get; set; }
		public int requestedWidth { get; set; }
		public int requestedHeight { get; set; }
		public bool isPlaying { get { return m_Playing; } }

		public void Play() { m_Playing = true; }
		public void Stop() { m_Playing = false; }

		public override int width { get { return !m_Playing ? 16 : s_Frame != null ? s_FrameWidth : requestedWidth > 0 ? requestedWidth : 640; } }
		public override int height { get { return !m_Playing ? 16 : s_Frame != null ? s_FrameHeight : requestedHeight > 0 ? requestedHeight : 480; } }

		public Color32[] GetPixels32()
		{
			int w = width, h = height;
			if (m_Playing && s_Frame != null) return (Color32[])s_Frame.Clone();
			Color32[] p = new Color32[w * h];
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
					p[y * w + x] = new Color32((byte)(x * 255 / w), (byte)(y * 255 / h), 128, 255);
			return p;
		}

		public Color[] GetPixels()
		{
			Color32[] p = GetPixels32();
			Color[] c = new Color[p.Length];
			for (int i = 0; i < p.Length; i++) c[i] = p[i];
			return c;
		}
	}
}
