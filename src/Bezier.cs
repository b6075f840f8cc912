using UnityEngine;

/// <summary>
/// A cubic Bézier curve from p0 to p3, pulled towards the control points p1 and p2.
/// </summary>
public class Bezier
{
	public Vector3 p0;
	public Vector3 p1;
	public Vector3 p2;
	public Vector3 p3;
	//最近一次取点的时间
	public float ti = 0f;

	public Bezier(Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3)
	{
		p0 = v0;
		p1 = v1;
		p2 = v2;
		p3 = v3;
	}

	/// <summary>
	/// The point at time t (0 gives p0, 1 gives p3).
	/// </summary>
	public Vector3 GetPointAtTime(float t)
	{
		ti = t;
		float u = 1f - t;
		return u * u * u * p0 + 3f * u * u * t * p1 + 3f * u * t * t * p2 + t * t * t * p3;
	}
}
