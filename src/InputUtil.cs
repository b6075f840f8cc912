/*
 * Reads device tilt and the first touch point, returning Vector3.back when nothing touches the
 * screen.
 */
using UnityEngine;

public class InputUtil {

	public static Vector3 GravityInduct(){
		return Input.acceleration;
	}

	public static Vector3 GetMousePos(){
		if(Input.touchCount <= 0){
			return Vector3.back;
		}else{	
		 	return Input.GetTouch(0).position;
		}
	}
}
