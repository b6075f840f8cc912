/*
 * Drives a notification popup whose buttons report a yes or no choice through a single callback.
 * Awake finds the child controls by name through the base view; Confirm reports true, and Refuse
 * and Close both report false. Callers set the callback, show the view and then fill it, using
 * SetContent for a two-button layout or SentContentExit for a single centred button.
 */
using UnityEngine;
using UnityEngine.UI;


public class InfomationPopupView : BaseView


{
	public delegate void PopupCallbackFunc (bool option);


	private Button _closeBtn;
	private Button _confirmBtn;
	private Button _refuseBtn;
	private Text _title;
	private Text _notificationContent;

	private PopupCallbackFunc _callbackFunc;

	static string TITLE_TONGZHI = "通知";

	// Use this for initialization
	public void Awake(){
		_closeBtn = Find<Button>("Close");
		_confirmBtn = Find<Button>("Confirm");
		_refuseBtn = Find<Button>("Refuse");
		_title = Find<Text>("Title");
		_notificationContent = Find<Text>("Notification");
		_confirmBtn.onClick.AddListener(OnConfirmClick);
		_refuseBtn.onClick.AddListener(OnRefuseClick);
		_closeBtn.onClick.AddListener(OnRefuseClick);
	}

	/// <summary>
	/// This replaces the stored delegate rather than adding to it, so only the last caller hears
	/// the next click. It must be called before any button can be pressed, because both click
	/// handlers invoke the delegate directly.
	/// </summary>
	public void SetCallback(PopupCallbackFunc func){
		_callbackFunc = func;
	}
	/// <summary>
	/// Set the content.
	/// </summary>
	/// <param name="content">Content.</param>
	public void SetContent(string content){
		NotificationForm (content);
	}

	public void SentContentExit(string content){
		ExitForm (content);
	}
	/// <summary>
	/// 通知框
	/// </summary>
	/// <param name="content">Content.</param>
	private void NotificationForm(string content = ""){
		_confirmBtn.gameObject.SetActive (true);
		_refuseBtn.gameObject.SetActive (true);
		_title.text  = TITLE_TONGZHI;
		_notificationContent.gameObject.SetActive (true);
		_notificationContent.text = content;
	}
	/// <summary>
	/// 退出框
	/// </summary>
	/// <param name="content">Content.</param>
	private void ExitForm(string content = ""){
		_confirmBtn.gameObject.SetActive (true);
		_refuseBtn.gameObject.SetActive (false);
		_title.text  = TITLE_TONGZHI;
		Vector3 pos = _confirmBtn.transform.localPosition;
		// Only x is set to zero, which centres the button horizontally and keeps its height and
		// depth.
		_confirmBtn.transform.localPosition = new Vector3 (0, pos.y, pos.z);
		// The label text is looked up through the child named ConfirmText and changed on every
		// call.
		GameObject confirmText = _confirmBtn.transform.Find ("ConfirmText").gameObject;
		Text text = confirmText.GetComponent<Text>();
		text.text = "知道了";
		_notificationContent.gameObject.SetActive (true);
		_notificationContent.text = content;
	}


	private void OnConfirmClick(){
		// For either button the callback runs first, and then the popup is hidden.
		_callbackFunc (true);
		Show (false);
	}

	private void OnRefuseClick(){
		_callbackFunc (false);
		Show (false);
	}

	void Start () {
	
	}

	void Update () {
	
	}

}
