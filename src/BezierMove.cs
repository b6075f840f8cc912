/*
 * Moves a copy of the start object along a curve built from four scene objects whenever the
 * scene's "Button" is clicked. Reset destroys any earlier copy, builds the curve from the objects'
 * current local positions and spawns the new copy at the start. Update then advances the copy one
 * step per frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BezierMove : MonoBehaviour {

	public GameObject startGo; //起点
	public GameObject endGo;//终点
	public GameObject fGO;//第一个控制点
	public GameObject sGO;//第二个控制点
	public float random = 10; //随机值

	private Bezier myBezier;//贝塞尔曲线
	private Vector3  startPoint; //起点初始化时的坐标
	private Vector3  endPoint; //终点初始化时的坐标
	private GameObject moveGo; //复制的产生贝塞尔曲线的GameObject
	private float index = 1; //遍历参数


	// Use this for initialization
	void Start () {
		GameObject go = GameObject.Find ("Button");
		Button button = go.GetComponent<Button>();
		button.onClick.AddListener (Reset);
	}

	void Reset(){
		Destroy(moveGo);
		startPoint = startGo.transform.localPosition; 
		myBezier = new Bezier (startPoint, fGO.transform.localPosition, sGO.transform.localPosition, endGo.transform.localPosition);
		index = 1;
		moveGo = Instantiate (startGo) as GameObject;
		moveGo.transform.SetParent (startGo.transform.parent);
		moveGo.transform.localPosition = startPoint;
		moveGo.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
	}
	// Update is called once per frame
	void Update () {
		if(moveGo == null){
			return;
		}
		float speed = 0.0004f;
		if (index <= 50) {
			// Time grows with the square of index, so the copy speeds up as it goes: index 1 gives
			// 0.0004, index 25 gives 0.25, and index 50 gives 2500 × 0.0004 = 1.0, the end of the
			// curve.
			Vector3 pos = myBezier.GetPointAtTime (index * index * speed);
			index ++;
			moveGo.transform.localPosition = pos;
		}
	}
}
