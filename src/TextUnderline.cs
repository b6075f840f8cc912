using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 给Text添加下划线（图片模拟）
/// Holds the settings for an underline. The defaults are a height of 2 and a white color.
/// </summary>
public class TextUnderline : MonoBehaviour {
	public GameObject textGo;
	public float height = 2; //图片的高度
	public float yDeviation;
	public Color color = Color.white;
	
	private Image image;
	private Text text;
	void Start () {
		// Without textGo nothing is set up. Width and offset are applied once here, so later text
		// changes don't resize the underline.
		if (textGo != null) {
			text = textGo.GetComponent<Text> ();
			image = gameObject.GetComponent<Image>();
			RectTransform rectTransform = image.GetComponent<RectTransform> ();
			//设置图片的x轴大小为文字的大小
			rectTransform.sizeDelta = new Vector2 (text.preferredWidth, height);
			rectTransform.localPosition = rectTransform.localPosition + new Vector3(0,yDeviation,0);
			image.color = color;
		}
	}	
	
	void Update () {
	}
}
