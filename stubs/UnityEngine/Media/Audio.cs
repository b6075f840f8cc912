// Stand-in for the Unity engine: AudioClip, AudioSource and Microphone (samples the host feeds).
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float[] m_Data;
		int m_Channels, m_Frequency;

		internal AudioClip(string name, int lengthSamples, int channels, int frequency)
		{
			this.name = name;
			m_Data = new float[lengthSamples * channels];
			m_Channels = channels;
			m_Frequency = frequency;
		}

		public int samples { get { return m_Channels == 0 ? 0 : m_Data.Length / m_Channels; } }
		public int channels { get { return m_Channels; } }
		public int frequency { get { return m_Frequency; } }
		public float length { get { return m_Frequency == 0 ? 0f : (float)samples / m_Frequency; } }

		// Reads data.Length values from offsetSamples on, wrapping round the end of the clip.
		public bool GetData(float[] data, int offsetSamples)
		{
			if (data == null || m_Data.Length == 0) return false;
			int start = offsetSamples * m_Channels;
			for (int i = 0; i < data.Length; i++)
				data[i] = m_Data[(((start + i) % m_Data.Length) + m_Data.Length) % m_Data.Length];
			return true;
		}
	}

	// Plays nothing aloud; a clip counts as playing for its length.
	public class AudioSource : Behaviour
	{
		bool m_Playing;
		float m_Start;

		public AudioClip clip { get; set; }
		public bool isPlaying { get { return m_Playing && clip != null && Time.time - m_Start < clip.length; } }

		public void Play() { m_Playing = true; m_Start = Time.time; }
		public void Stop() { m_Playing = false; }
	}

	// One recording at a time. The position moves only as the host feeds samples (AddSamples).
	public static class Microphone
	{
		public static string[] devices = new string[] { "Built-in Microphone" };

		static AudioClip s_Clip;
		static string s_Device;
		static bool s_Loop;
		static int s_Position;

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			s_Clip = new AudioClip("Microphone", lengthSec * frequency, 1, frequency);
			s_Device = deviceName;
			s_Loop = loop;
			s_Position = 0;
			return s_Clip;
		}

		public static void End(string deviceName) { s_Clip = null; s_Position = 0; }

		static bool Same(string deviceName) { return string.IsNullOrEmpty(deviceName) || string.IsNullOrEmpty(s_Device) || deviceName == s_Device; }

		public static bool IsRecording(string deviceName) { return s_Clip != null && Same(deviceName); }
		public static int GetPosition(string deviceName) { return IsRecording(deviceName) ? s_Position : 0; }

		// The host's microphone input (mono, -1..1). A clip that does not loop stops recording when full.
		public static void AddSamples(float[] samples)
		{
			if (s_Clip == null || s_Clip.m_Data.Length == 0) return;
			float[] data = s_Clip.m_Data;
			foreach (float v in samples)
			{
				data[s_Position++] = v;
				if (s_Position < data.Length) continue;
				s_Position = 0;
				if (!s_Loop) { s_Clip = null; return; }
			}
		}
	}
}
