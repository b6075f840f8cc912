/*
 * Hides the splash panel once splashTime has passed and loads scene 1 after a further wordTime.
 * Each flag makes its step run only once.
 */
using UnityEngine;

public class Splash : MonoBehaviour {

	public float splashTime=0.3f;
	private float elapsedTime;

	private float totalTime;
	public float wordTime = 0.1f;
	private bool panelHidden = false;
	private bool levelLoaded = false;
	
	void Start () {
		elapsedTime = 0;
		totalTime = splashTime + wordTime;
	}
	
	// Update is called once per frame
	void Update () {
		elapsedTime += Time.deltaTime;
		if (elapsedTime >= splashTime && !panelHidden) {
			panelHidden = true;
			GameObject panel =  GameObject.Find("Canvas/Panel");
			panel.SetActive(false);
		} 
		//运行完成单告诉代码准备进入下一个场景
		if (elapsedTime >= totalTime && !levelLoaded) {
			levelLoaded = true;
			Application.LoadLevel(1);
			LuaHelper.Close = false;
		}
	}
}
