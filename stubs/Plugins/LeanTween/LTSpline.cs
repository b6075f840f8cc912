// Stand-in for LeanTween: LTSpline, keeps the points of a spline.
using UnityEngine;

public class LTSpline
{
	public Vector3[] pts;

	public LTSpline(Vector3[] pts)
	{
		this.pts = pts;
	}
}
