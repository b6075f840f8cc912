// Stand-in for LeanTween: LTDescr, one tween's description; every set* keeps its value and returns this (nothing animates).
using System;
using UnityEngine;
using UnityEngine.UI;

public class LTDescr
{
	public bool toggle;
	public bool useEstimatedTime;
	public bool useFrames;
	public bool useManualTime;
	public bool hasInitiliazed;
	public bool hasPhysics;
	public bool onCompleteOnRepeat;
	public bool onCompleteOnStart;
	public float passed;
	public float delay;
	public float time;
	public float lastVal;
	public int loopCount;
	public uint counter;
	public float direction;
	public float directionLast;
	public float overshoot;
	public float period;
	public bool destroyOnComplete;
	public Transform trans;
	public LTRect ltRect;
	public Vector3 from;
	public Vector3 to;
	public Vector3 diff;
	public Vector3 point;
	public Vector3 axis;
	public Quaternion origRotation;
	public LTBezierPath path;
	public LTSpline spline;
	public TweenAction type;
	public LeanTweenType tweenType;
	public AnimationCurve animationCurve;
	public LeanTweenType loopType;
	public bool hasUpdateCallback;
	public Action<float> onUpdateFloat;
	public Action<float, float> onUpdateFloatRatio;
	public Action<float, object> onUpdateFloatObject;
	public Action<Vector2> onUpdateVector2;
	public Action<Vector3> onUpdateVector3;
	public Action<Vector3, object> onUpdateVector3Object;
	public Action<Color> onUpdateColor;
	public Action onComplete;
	public Action<object> onCompleteObject;
	public object onCompleteParam;
	public object onUpdateParam;
	public Action onStart;
	public RectTransform rectTransform;
	public Text uiText;
	public Image uiImage;
	public Sprite[] sprites;

	private uint _id;
	private bool orientToPath;
	private bool orientToPath2d;
	private float frameRate;

	public LTDescr()
	{
		reset();
	}

	public int uniqueId
	{
		get { return (int)_id; }
	}

	public int id
	{
		get { return uniqueId; }
	}

	public void reset()
	{
		toggle = true;
		hasInitiliazed = false;
		passed = delay = 0f;
		direction = directionLast = 1f;
		loopCount = 0;
		loopType = LeanTweenType.once;
		trans = null;
		ltRect = null;
		rectTransform = null;
		cleanup();
	}

	public void cleanup()
	{
		hasUpdateCallback = false;
		onUpdateFloat = null;
		onUpdateFloatRatio = null;
		onUpdateFloatObject = null;
		onUpdateVector2 = null;
		onUpdateVector3 = null;
		onUpdateVector3Object = null;
		onUpdateColor = null;
		onComplete = null;
		onCompleteObject = null;
		onCompleteParam = null;
		onUpdateParam = null;
		onStart = null;
	}

	public void init()
	{
		hasInitiliazed = true;
	}

	public LTDescr setFromColor(Color col)
	{
		from = new Vector3(col.r, col.g, col.b);
		return this;
	}

	public LTDescr pause()
	{
		directionLast = direction;
		direction = 0f;
		return this;
	}

	public LTDescr resume()
	{
		direction = directionLast;
		return this;
	}

	public LTDescr setAxis(Vector3 axis) { this.axis = axis; return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setEase(AnimationCurve easeCurve) { animationCurve = easeCurve; return this; }
	public LTDescr setEase(LeanTweenType easeType) { tweenType = easeType; return this; }
	public LTDescr setOvershoot(float overshoot) { this.overshoot = overshoot; return this; }
	public LTDescr setPeriod(float period) { this.period = period; return this; }
	public LTDescr setTo(Vector3 to) { this.to = to; return this; }
	public LTDescr setFrom(float from) { this.from = new Vector3(from, 0f, 0f); return this; }
	public LTDescr setFrom(Vector3 from) { this.from = from; return this; }
	public LTDescr setDiff(Vector3 diff) { this.diff = diff; return this; }
	public LTDescr setHasInitialized(bool has) { hasInitiliazed = has; return this; }
	public LTDescr setId(uint id) { _id = id; return this; }
	public LTDescr setTime(float time) { this.time = time; return this; }
	public LTDescr setRepeat(int repeat) { loopCount = repeat; return this; }
	public LTDescr setLoopType(LeanTweenType loopType) { this.loopType = loopType; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { this.useEstimatedTime = useEstimatedTime; return this; }
	public LTDescr setIgnoreTimeScale(bool useUnScaledTime) { useEstimatedTime = useUnScaledTime; return this; }
	public LTDescr setUseFrames(bool useFrames) { this.useFrames = useFrames; return this; }
	public LTDescr setUseManualTime(bool useManualTime) { this.useManualTime = useManualTime; return this; }
	public LTDescr setLoopCount(int loopCount) { this.loopCount = loopCount; return this; }
	public LTDescr setLoopOnce() { loopType = LeanTweenType.once; return this; }
	public LTDescr setLoopClamp() { return setLoopClamp(-1); }
	public LTDescr setLoopClamp(int loops) { loopType = LeanTweenType.clamp; loopCount = loops; return this; }
	public LTDescr setLoopPingPong() { return setLoopPingPong(-1); }
	public LTDescr setLoopPingPong(int loops) { loopType = LeanTweenType.pingPong; loopCount = loops; return this; }

	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setOnComplete(Action<object> onComplete) { onCompleteObject = onComplete; return this; }
	public LTDescr setOnComplete(Action<object> onComplete, object onCompleteParam) { onCompleteObject = onComplete; this.onCompleteParam = onCompleteParam; return this; }
	public LTDescr setOnCompleteParam(object onCompleteParam) { this.onCompleteParam = onCompleteParam; return this; }

	public LTDescr setOnUpdate(Action<float> onUpdate) { onUpdateFloat = onUpdate; hasUpdateCallback = true; return this; }
	public LTDescr setOnUpdate(Action<Color> onUpdate) { return setOnUpdateColor(onUpdate); }
	public LTDescr setOnUpdate(Action<Vector2> onUpdate, object onUpdateParam) { setOnUpdateVector2(onUpdate); return setOnUpdateParam(onUpdateParam); }
	public LTDescr setOnUpdate(Action<Vector3> onUpdate, object onUpdateParam) { setOnUpdateVector3(onUpdate); return setOnUpdateParam(onUpdateParam); }
	public LTDescr setOnUpdate(Action<float, object> onUpdate, object onUpdateParam) { setOnUpdateObject(onUpdate); return setOnUpdateParam(onUpdateParam); }
	public LTDescr setOnUpdate(Action<Vector3, object> onUpdate, object onUpdateParam) { onUpdateVector3Object = onUpdate; hasUpdateCallback = true; return setOnUpdateParam(onUpdateParam); }
	public LTDescr setOnUpdateRatio(Action<float, float> onUpdate) { onUpdateFloatRatio = onUpdate; hasUpdateCallback = true; return this; }
	public LTDescr setOnUpdateObject(Action<float, object> onUpdate) { onUpdateFloatObject = onUpdate; hasUpdateCallback = true; return this; }
	public LTDescr setOnUpdateVector2(Action<Vector2> onUpdate) { onUpdateVector2 = onUpdate; hasUpdateCallback = true; return this; }
	public LTDescr setOnUpdateVector3(Action<Vector3> onUpdate) { onUpdateVector3 = onUpdate; hasUpdateCallback = true; return this; }
	public LTDescr setOnUpdateColor(Action<Color> onUpdate) { onUpdateColor = onUpdate; hasUpdateCallback = true; return this; }
	public LTDescr setOnUpdateParam(object onUpdateParam) { this.onUpdateParam = onUpdateParam; return this; }

	public LTDescr setOrientToPath(bool doesOrient) { orientToPath = doesOrient; return this; }
	public LTDescr setOrientToPath2d(bool doesOrient2d) { orientToPath2d = doesOrient2d; return this; }
	public LTDescr setRect(RectTransform rect) { rectTransform = rect; return this; }
	public LTDescr setRect(Rect rect) { ltRect = new LTRect(rect); return this; }
	public LTDescr setRect(LTRect rect) { ltRect = rect; return this; }
	public LTDescr setPath(LTBezierPath path) { this.path = path; return this; }
	public LTDescr setPoint(Vector3 point) { this.point = point; return this; }
	public LTDescr setDestroyOnComplete(bool doesDestroy) { destroyOnComplete = doesDestroy; return this; }
	public LTDescr setAudio(object audio) { onCompleteParam = audio; return this; }
	public LTDescr setOnCompleteOnRepeat(bool isOn) { onCompleteOnRepeat = isOn; return this; }
	public LTDescr setOnCompleteOnStart(bool isOn) { onCompleteOnStart = isOn; return this; }
	public LTDescr setSprites(Sprite[] sprites) { this.sprites = sprites; return this; }
	public LTDescr setFrameRate(float frameRate) { this.frameRate = frameRate; return this; }
	public LTDescr setOnStart(Action onStart) { this.onStart = onStart; return this; }
}
