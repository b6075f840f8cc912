/*
 * Small math helpers: the complementary sine/cosine value, a zero-safe vector normalize, and a
 * float lerp.
 */
using UnityEngine;

public static class MathUtil {
	public static float GetTrigNum(float num){
		if (num > 1 || num < -1) {
			Debug.LogError(  "Wrong num pass to GetTrigNum");
			// Out-of-range input is replaced by 0, so the result is 1 instead of NaN.
			num = 0;
		}
		
		return Mathf.Sqrt(1-num*num);
	}
	
	public static Vector3 Normalize(Vector3 value){
		float m = Vector3.Magnitude(value);
		if (m > 0f) return value / m;
		return Vector3.zero;
	}

	public static float Lerp(float from, float to, float t)
	{
		return Mathf.Lerp(from, to, t);
	}
}
