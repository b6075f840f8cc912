/*
 * Drives the update screen by wiring its skip and update buttons to the controller. Each frame it
 * fills the progress bar toward a target value and starts the game once the bar is full. While
 * updating, the target is the controller's progress scaled into 0.1 to 0.8. Skipping fixes the
 * target at 0.7. ctrl must be assigned before Start, because Start calls OnUpdateClick.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

public class UpdateView : BaseView
{
	//模拟的进度条长度最大限制
	private const float FAKE_MAX = 0.7f;
	//跳过更新
	public Button skipBtn;
	//开始更新
	public Button updateBtn;
	//进度条
	public Image progress;
	//更新信息
	public Text updateInfo;
	//控制器
	public UpdateController ctrl;
	//进度条文本
	public Text progressText;
	public GameObject notificationGO;
	//进度比率
	private float prog;
	//是否更新过
	private bool updated = true;
	
	public void Awake()
	{
		skipBtn = Find<Button>("SkipBtn");
		updateBtn = Find<Button>("UpdateBtn");
		progress = Find<Image>("Progress/Fill");
		updateInfo = Find<Text>("Text");
		progressText = Find<Text> ("ProgressText");
		notificationGO = Find ("NotificationDlg");
		notificationGO.SetActive (false);
		skipBtn.onClick.AddListener(OnSkipClick);
		updateBtn.onClick.AddListener(OnUpdateClick);
	}
	
	/// <summary>
	/// 设置UpdateView的控制器
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetData(UpdateController data)
	{
		this.ctrl = data;
	}

	/// <summary>
	/// 点击跳过更新
	/// </summary>
	public void OnSkipClick()
	{
		// The target stays at 0.7 because Update no longer recomputes it while
		// UpdateController.enabled is false.
		SetProgressRate (FAKE_MAX);
		UpdateController.enabled = false;
		ctrl.StartUpdate();
	}

	/// <summary>
	/// 点击更新
	/// </summary>
	public void OnUpdateClick()
	{
		UpdateController.enabled = true;
		ctrl.StartUpdate();
	}

	public void SetProgressRate(float value){
		prog = value;
	}

	private void Start(){
		OnUpdateClick (); //默认启动更新
	}
	void Update()
	{
		//控制器启动更新
		if (UpdateController.enabled && ctrl.updateStep < 1) {
			//启用更新进度条计算
			SetProgressRate (ctrl.Progress * FAKE_MAX + 0.1f);
		} 
		
		//进度条填充值
		if (progress.fillAmount < prog)
		{
			// The bar moves in fixed 0.02 steps per frame, so it can overshoot prog by less than
			// one step. Image clamps fillAmount to 1.
			progress.fillAmount += 0.02f;
			progressText.text = (progress.fillAmount * 100).ToString("F0")+"%";
		}

		//进度条读取完毕
		if (progress.fillAmount >= 1 && updated)
		{
			ctrl.GameStart();
			// Clearing the flag makes GameStart run once, even though fillAmount stays at 1 on
			// later frames.
			updated = false;
		}
	}

	private static long UNIX_TIMESTAMP(DateTime dateTime)
	{
		DateTime pStart = DateTime.Parse("2016-06-30 00:00:00");
		return (dateTime.Ticks - pStart.Ticks) / 10000000;
	}

}
