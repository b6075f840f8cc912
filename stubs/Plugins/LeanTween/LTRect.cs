// Stand-in for LeanTween: LTRect, a GUI rect that tweens can target (move and scale change its rect).
using UnityEngine;

public class LTRect
{
	public Rect rect;

	public LTRect(Rect rect)
	{
		this.rect = rect;
	}
}
