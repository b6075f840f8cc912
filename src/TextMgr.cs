/*
 * Each frame, keeps this object over a world-space target by projecting the target to screen with
 * the main camera, then back into UI-camera world space plus an offset; nothing moves until
 * SetTarget is called.
 */
using UnityEngine;

public class TextMgr : MonoBehaviour {
	private Transform trans;

	protected GameObject target;
	protected Camera Maincamera;
	protected Camera UIcamera;
	protected Vector3 Weiyi;
	// Use this for initialization
	void Start () {
		trans = transform;
	}

	void Update () {
		if(null == target){
			return;
		}
		trans.position =  Maincamera.WorldToScreenPoint(target.transform.position);
		trans.position = UIcamera.ScreenToWorldPoint(trans.position)+ Weiyi;
	}

	public void SetTarget(GameObject tgt,Camera cam1,Camera cam2,Vector3 offset){
		target = tgt;
		// cam2 becomes the main camera and cam1 the UI camera, the reverse of their parameter
		// order.
		Maincamera = cam2;
		UIcamera = cam1;
		Weiyi = offset;
	}
}
