/*
 * Once at Start, scales the camera's field of view up on screens taller than the ManualWidth by
 * ManualHeight reference.
 */
using UnityEngine;

public class CameraScale : MonoBehaviour
{

    public int ManualWidth = 768;
    public int ManualHeight = 1024;

	// Use this for initialization
	void Start () {
        int height;
        // Example: 1080x2340 is taller than 1024/768, so height = round(768/1080*2340) = 1664 and
        // the field of view is multiplied by 1664/1024 = 1.625; otherwise the scale is 1.
        if ((System.Convert.ToSingle(Screen.height) / Screen.width) > (System.Convert.ToSingle(ManualHeight) / ManualWidth))
        {
            height = Mathf.RoundToInt((float)ManualWidth / Screen.width * Screen.height);
        }
        else
        {
            height = ManualHeight;
        }


        Camera cam = this.GetComponent<Camera>();
        float scale = System.Convert.ToSingle(height) / ManualHeight;
        cam.fieldOfView = cam.fieldOfView*scale;
        Debug.Log("scale: " + scale);
        Debug.Log("camera.fieldOfView: "+ cam.fieldOfView);
	}
}
