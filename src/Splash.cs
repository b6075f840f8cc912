using UnityEngine;

public class Splash : MonoBehaviour {

	public float splashTime=0.3f;
	private float initTime;

	private float totalTime;
	public float wordTime = 0.1f;
	private bool flag = false;
	private bool flag1 = false;
	
	void Start () {
		initTime = 0;
		// With the defaults the scene loads after 0.3 + 0.1 = 0.4 s.
		totalTime = splashTime + wordTime;
	}
	
	// Update is called once per frame
	void Update () {
		initTime += Time.deltaTime;
		// flag makes the hide run once; Find does not return an inactive panel.
		if (initTime >= splashTime && !flag) {
			flag = true;
			GameObject wraming =  GameObject.Find("Canvas/Panel");
			wraming.SetActive(false);
		} 
		//运行完成单告诉代码准备进入下一个场景
		if (initTime >= totalTime && !flag1) {
			flag1 = true;
			// flag1 keeps the load from being requested again on every frame.
			Application.LoadLevel(1);
			LuaHelper.Close = false;
		}
	}
}
