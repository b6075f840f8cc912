// Stand-in for LeanTween: LTBezierPath, keeps the points of a path.
using UnityEngine;

public class LTBezierPath
{
	public Vector3[] pts;

	public LTBezierPath(Vector3[] pts)
	{
		this.pts = pts;
	}
}
