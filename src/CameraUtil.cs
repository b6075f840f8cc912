/*
 * Narrows and horizontally centres a camera's viewport so its rendered area keeps the given
 * height-to-width ratio.
 */
using UnityEngine;

public sealed class CameraUtil{
	//给摄像机调整到 固定宽高比下 
	public static void AdaptTo(Camera camera,float aspect){
		float screenaspect = (float)Screen.height / (float)Screen.width;

		float vh = 0;
		float vw = 1f;
		
		float showWidth = vw * screenaspect/aspect;
		float t = (1f-showWidth)*0.5f;
		
		camera.rect = new Rect(t,vh,showWidth,vw);
	}
}
