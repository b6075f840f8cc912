/*
 * Captures a square of the rendered screen centred on this UI element and shows it as the
 * element's own sprite. Awake hides the image, finds the element's screen point through the camera
 * named UICamera, sets the element to the capture size and starts the capture coroutine. The
 * coroutine then restores the original size, shows the image and passes the sprite to the
 * callbacks, so AddCallback must run before that first frame ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CutPicture : MonoBehaviour {

	public Texture2D tex = null;
	public Image img = null;
	private int width = Screen.width/2;
	private int height = Screen.height/4;
	private int initWidth;
	private int initHeight;
	private Vector3 screenPos;
	private RectTransform rectTransform;
	private System.Action<Object> callback;

	// Use this for initialization
	void Awake(){
		rectTransform =this.gameObject.GetComponent<RectTransform>();
		img = gameObject.GetComponent<Image>();//获得ugui中的image控件
		img.enabled = false;
		Camera uiCamera = GameObject.Find("UICamera").transform.GetComponent<Camera>();
		screenPos = uiCamera.WorldToScreenPoint( transform.position);
		initWidth = (int)rectTransform.rect.width;
		initHeight = (int)rectTransform.rect.height;
		double  scaleX = Screen.width * 1.0 / 720;
		double  scaleY = Screen.height * 1.0 / 1280;
		width =(int)( rectTransform.rect.width*scaleX);
		height = (int)(rectTransform.rect.height*scaleY);
		width = 256;
		height = 256;
		rectTransform.sizeDelta = new Vector2(width,height);   
		StartCoroutine(cutPicture());
	}

	IEnumerator cutPicture()
	{
		// Waiting for the end of the frame lets ReadPixels read the finished frame.
		yield return new WaitForEndOfFrame();  
		//参数二为高度和宽度是否为2的幂次
		tex  = new Texture2D(width,height,TextureFormat.RGB24, true);  
		// A screen point of (400, 600) reads pixels from (272, 472) to (528, 728).
		tex.ReadPixels(new Rect(screenPos.x-width/2, screenPos.y-height/2 ,width, height), 0, 0);
		tex.Apply();    	
		Sprite sp = Sprite.Create(tex, new Rect(0f, 0f,  width,  height), new Vector2(0.0f, 0.0f)); 
		img.sprite = sp;
		rectTransform.sizeDelta = new Vector2(initWidth,initHeight);
		img.enabled = true;
		callback (sp);
	}

	public void AddCallback( System.Action<Object> func){
		callback += func;
	}

	public void DestroySome(){
		Destroy (tex);
	}

}
