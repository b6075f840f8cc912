/*
 * At start, shows one randomly chosen line from a tips file in the attached Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipsText : MonoBehaviour {

	// Use this for initialization
	private Text text;
	private string TipsFile = "TipsText.txt";
	private string[] tips = new string[10];
	void Start () {
		text = gameObject.GetComponent<Text>();
		LoadText ();
		// The int overload excludes the upper bound, so index runs from 0 to tips.Length - 1.
		int index = Random.Range (0, tips.Length);
		text.text = tips [index];
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void LoadText(){
		string strs = FileMgr.Inst.ReadFile(PathMgr.Inst.PkgPath + TipsFile);
		if(!string.IsNullOrEmpty(strs)){
			// Each line becomes one tip, replacing the default ten-slot array.
			tips = strs.Split('\n');
		}
	}
}
