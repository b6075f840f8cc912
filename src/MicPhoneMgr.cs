/*
 * Records from the first microphone into a looping one-second clip at 44100 Hz. While registered
 * as a tick, it keeps Volume at the peak of the latest 128 samples, about 2.9 ms of sound.
 */
using UnityEngine;

public class MicPhoneMgr : ITick
{
	private static MicPhoneMgr _inst;

	//取最近这么多个采样算音量
	private const int SampleWindow = 128;
	private const int Frequency = 44100;

	private string device;
	private AudioClip micRecord;
	private float[] samples = new float[SampleWindow];
	private float volume = 0;

	public static MicPhoneMgr Inst
	{
		get
		{
			if (_inst == null) {
				_inst = new MicPhoneMgr();
			}
			return _inst;
		}
	}

	public MicPhoneMgr ()
	{
	}

	//最近采样的峰值, 0~1
	public float Volume
	{
		get { return volume; }
	}

	public void Start()
	{
		// With no device, nothing records and no tick is added.
		if (Microphone.devices.Length == 0) {
			Debug.Log("没有麦克风");
			return;
		}
		device = Microphone.devices[0];
		micRecord = Microphone.Start(device, true, 1, Frequency);
		TickMgr.Inst.AddTick(this);
	}

	public void End()
	{
		TickMgr.Inst.RemoveTick(this);
		if (micRecord != null) {
			Microphone.End(device);
			micRecord = null;
		}
		volume = 0;
	}

	public void Update(int count, float deltaTime)
	{
		if (micRecord == null) {
			return;
		}
		int pos = Microphone.GetPosition(device) - SampleWindow;
		// Near the start of the loop, fewer than 128 samples precede the write position, so the
		// frame is skipped and the previous volume is kept.
		if (pos < 0) {
			return;
		}
		micRecord.GetData(samples, pos);
		float max = 0;
		for (int i = 0; i < SampleWindow; i++) {
			float v = Mathf.Abs(samples[i]);
			if (v > max) {
				max = v;
			}
		}
		volume = max;
	}
}
