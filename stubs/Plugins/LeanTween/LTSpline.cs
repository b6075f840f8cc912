// Stand-in for LeanTween: LTSpline, the points of a spline, and the point along it that a spline move goes to.
using UnityEngine;

public class LTSpline
{
	public Vector3[] pts;

	public LTSpline(Vector3[] pts)
	{
		this.pts = pts;
	}

	// The point at ratio (0 to 1) along a Catmull-Rom curve through pts[1] to the last but one point,
	// each segment taking an equal share; the first and last points only steer its ends.
	public Vector3 point(float ratio)
	{
		int segments = pts.Length - 3;
		int i = Mathf.Min((int)(ratio * segments), segments - 1);
		float t = ratio * segments - i;
		Vector3 a = pts[i], b = pts[i + 1], c = pts[i + 2], d = pts[i + 3];
		return 0.5f * (2f * b + (c - a) * t + (2f * a - 5f * b + 4f * c - d) * (t * t) + (3f * b - a - 3f * c + d) * (t * t * t));
	}
}
