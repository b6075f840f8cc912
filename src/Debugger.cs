/*
 * Formats a message with its arguments via string.Format, then sends it to Unity's console as a
 * log, warning or error.
 */
using UnityEngine;

public static class Debugger {
	public static void Log(string str, params System.Object[] args){
		// Braces in str are read as placeholders, so literal braces must be doubled.
		str = string.Format(str,args);
		Debug.Log(str);
	}

	public static void LogWarning(string str, params System.Object[] args){
		str = string.Format(str,args);
		Debug.LogWarning(str);
	}

	public static void LogError(string str, params System.Object[] args){
		str = string.Format(str,args);
		Debug.LogError(str);
	}
}
