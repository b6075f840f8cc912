// Stand-in for LeanTween: LTBezierPath, a path of cubic Bézier curves, its points in fours (start, control, control,
// end), and the point along it that a path move goes to.
using UnityEngine;

public class LTBezierPath
{
	public Vector3[] pts;

	public LTBezierPath(Vector3[] pts)
	{
		this.pts = pts;
	}

	// The point at ratio (0 to 1) along the path, each curve taking an equal share of it.
	public Vector3 point(float ratio)
	{
		int curves = pts.Length / 4;
		int curve = Mathf.Min((int)(ratio * curves), curves - 1);
		float t = ratio * curves - curve;
		float u = 1f - t;
		return pts[curve * 4] * (u * u * u) + pts[curve * 4 + 1] * (3f * u * u * t) + pts[curve * 4 + 2] * (3f * u * t * t) + pts[curve * 4 + 3] * (t * t * t);
	}
}
