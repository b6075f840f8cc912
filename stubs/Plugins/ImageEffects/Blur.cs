// Stand-in for Unity's Standard Assets image effects: Blur, keeps the settings the game's Lua sets (no rendering here).
using UnityEngine;

public class Blur : PostEffectsBase
{
	public enum BlurType
	{
	}

	public int downsample;
	public float blurSize;
	public int blurIterations;
	public BlurType blurType;
	public Shader blurShader;
}
