/*
 * Opens the touch screen keyboard on a click and copies its text into inputStr every frame while
 * it exists. When the keyboard reports done, it also saves the text to PlayerPrefs under
 * GameChatInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputController : MonoBehaviour {

	private TouchScreenKeyboard keyboard; //摸屏键盘

	public bool isBoadrOpen = false; //键盘是打开状态
	public string inputStr = string.Empty; //输入的字符串
	public string tempStr = string.Empty; //临时的字符串

	void Update () {
		if (keyboard != null) {
			if (keyboard.done) {
				inputStr = keyboard.text;
				tempStr = string.Empty;
				isBoadrOpen = false;
				PlayerPrefs.SetString("GameChatInfo", inputStr);
			} else {
				inputStr = keyboard.text;
			}
		}
	}
	public void  OnClickDuihua (){
		// The flag stops a second click from reopening a keyboard that is already open.
		if(!isBoadrOpen){
			keyboard = TouchScreenKeyboard.Open (tempStr, TouchScreenKeyboardType.Default,false,false,false,false,string.Empty);
			isBoadrOpen = true;
		}
	}
}
