/*
 * Wraps System.Random behind a seed, so the same seed replays the same sequence.
 */
using UnityEngine;
using System;


public static class RandomUtil {
	public static RandomEx GenRandom(int seed){
		return new RandomEx (seed);
	}
}

public class RandomEx{
	private System.Random rd;
	public RandomEx(int seed){
		rd = new System.Random (seed);
	}
	
	/// <summary>
	/// Returns 0 to range-1; a negative range throws.
	/// </summary>
	public int NextInt(int range){
		return rd.Next (range);
	}
	
	/// <summary>
	/// end is exclusive: (1, 6) yields 1 to 5; begin greater than end throws.
	/// </summary>
	public int NextIntRange(int begin,int end){
		return rd.Next (begin,end);
	}
	
	public int Next(int begin, int end){
		return NextIntRange (begin, end);
	}
	
	public double NextDouble(){
		return rd.NextDouble ();
	}
}
