// Stand-in for LeanTween: LTDescr, one tween: every set* keeps its value and returns this; each frame LeanTween.update
// advances it, its value going linearly (no easing) from its start to its end, applied to its target by its kind.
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
	private bool fromGiven;
	private float fromAlpha;
	private float toAlpha;

	public LTDescr()
	{
		reset();
	}

	public int uniqueId
	{
		// Gives _id alone, whereas LeanTween also puts counter in the upper 16 bits, so a reused
		// tween gets a new id.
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
		fromGiven = false;
		fromAlpha = toAlpha = 1f;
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

	// The start: from as setFrom gave it, else what the target shows now; a single-axis tween keeps
	// the other axes where they are.
	public void init()
	{
		hasInitiliazed = true;
		if (!fromGiven)
			readFrom();
		if (trans != null)
			origRotation = type == TweenAction.ROTATE_AROUND_LOCAL ? trans.localRotation : trans.rotation;
		int axisMoved = singleAxis();
		if (axisMoved >= 0)
			to = new Vector3(axisMoved == 0 ? to.x : from.x, axisMoved == 1 ? to.x : from.y, axisMoved == 2 ? to.x : from.z);
	}

	public LTDescr setFromColor(Color col)
	{
		from = new Vector3(col.r, col.g, col.b);
		fromAlpha = col.a;
		fromGiven = true;
		return this;
	}

	internal LTDescr setToColor(Color col)
	{
		to = new Vector3(col.r, col.g, col.b);
		toAlpha = col.a;
		return this;
	}

	public LTDescr pause()
	{
		if (direction != 0f)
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
	public LTDescr setFrom(float from) { return setFrom(new Vector3(from, 0f, 0f)); }
	public LTDescr setFrom(Vector3 from) { this.from = from; fromGiven = true; return this; }
	public LTDescr setDiff(Vector3 diff) { this.diff = diff; return this; }
	public LTDescr setHasInitialized(bool has) { hasInitiliazed = has; return this; }
	public LTDescr setId(uint id) { _id = id; return this; }
	public LTDescr setTime(float time) { this.time = time; return this; }
	/// <summary>
	/// Only sets the count, so with the default once loop type advance still ends after one pass,
	/// whereas LeanTween turns a once tween into clamp when the count is above 1 or below 0.
	/// </summary>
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

	/// <summary>
	/// Kept but never read here, whereas LeanTween turns the target to face along the path while a
	/// curved move runs.
	/// </summary>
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

	// One frame: the delay counts down first, then the tween starts (init, onStart) and its time
	// passes. At the end of its time a clamp loop starts again and a pingPong loop turns round (a
	// pingPong loop is there and back); loopCount counts the loops left, 0 or less for ever. True once
	// the last loop has ended.
	internal bool advance()
	{
		// useEstimatedTime, which setIgnoreTimeScale also sets, is not read, so without frames or
		// manual time the step is always Time.deltaTime, whereas LeanTween then steps by unscaled
		// time.
		float dt = useFrames ? 1f : useManualTime ? LeanTween.dtManual : Time.deltaTime;
		if (delay > 0f)
		{
			delay -= dt;
			return false;
		}
		if (!hasInitiliazed)
		{
			init();
			if (onStart != null)
				onStart();
			if (onCompleteOnStart)
				complete();
		}
		passed += dt;
		float ratio = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
		if (direction < 0f)
			ratio = 1f - ratio;
		apply(from + (to - from) * ratio, ratio);
		if (passed < time)
			return false;
		bool loopEnded = loopType != LeanTweenType.pingPong || direction < 0f;
		if ((loopType != LeanTweenType.clamp && loopType != LeanTweenType.pingPong) || (loopEnded && loopCount == 1))
			return true;
		if (loopEnded && loopCount > 1)
			loopCount--;
		if (loopType == LeanTweenType.pingPong)
			direction = -direction;
		passed = 0f;
		if (loopEnded && onCompleteOnRepeat)
			complete();
		return false;
	}

	internal void complete()
	{
		if (onComplete != null)
			onComplete();
		if (onCompleteObject != null)
			onCompleteObject(onCompleteParam);
	}

	// What the target shows now, where the tween starts; the path and rotateAround kinds count from 0
	// and the others keep from as their creator set it.
	private void readFrom()
	{
		switch (wholeKind())
		{
			case TweenAction.MOVE:
				from = trans.position;
				break;
			case TweenAction.MOVE_LOCAL:
				from = trans.localPosition;
				break;
			case TweenAction.CANVAS_MOVE:
				from = new Vector3(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y, rectTransform.localPosition.z);
				break;
			case TweenAction.SCALE:
				from = trans.localScale;
				break;
			case TweenAction.ROTATE:
				from = trans.eulerAngles;
				break;
			case TweenAction.ROTATE_LOCAL:
				from = trans.localEulerAngles;
				break;
			case TweenAction.ROTATE_AROUND:
			case TweenAction.ROTATE_AROUND_LOCAL:
			case TweenAction.MOVE_CURVED:
			case TweenAction.MOVE_CURVED_LOCAL:
			case TweenAction.MOVE_SPLINE:
			case TweenAction.MOVE_SPLINE_LOCAL:
				from = Vector3.zero;
				break;
			case TweenAction.ALPHA:
			case TweenAction.ALPHA_VERTEX:
			case TweenAction.TEXT_ALPHA:
				foreach (Graphic graphic in graphics())
					from = new Vector3(graphic.color.a, 0f, 0f);
				break;
			case TweenAction.COLOR:
			case TweenAction.TEXT_COLOR:
				foreach (Graphic graphic in graphics())
					setFromColor(graphic.color);
				break;
			case TweenAction.GUI_MOVE:
				from = ltRect.rect.position;
				break;
			case TweenAction.GUI_SCALE:
				from = ltRect.rect.size;
				break;
		}
	}

	// The UI graphics (the engine's only coloured things) an alpha or colour tween paints: the
	// target's Texts for the text kinds, all its Graphics for the others.
	private Graphic[] graphics()
	{
		if (type == TweenAction.TEXT_ALPHA || type == TweenAction.TEXT_COLOR)
			return trans.GetComponents<Text>();
		return trans.GetComponents<Graphic>();
	}

	// The axis (0 to 2) a single-axis kind moves, whose target its creator put in to.x; -1 for the
	// other kinds. In TweenAction each single-axis kind follows its whole-vector kind, in x, y, z order.
	private int singleAxis()
	{
		foreach (TweenAction whole in new TweenAction[] { TweenAction.MOVE, TweenAction.MOVE_LOCAL, TweenAction.CANVAS_MOVE, TweenAction.SCALE, TweenAction.ROTATE })
		{
			if (type > whole && type <= whole + 3)
				return type - whole - 1;
		}
		return -1;
	}

	// The kind whose whole vector a single-axis kind moves; the other kinds are their own.
	private TweenAction wholeKind()
	{
		return type - (singleAxis() + 1);
	}

	// Sets the value on the target by the tween's kind, then hands it to the onUpdate callbacks. The
	// kinds without a target here (callbacks, values, sounds, sprites, an LTRect's margin, rotation
	// and alpha, which LTRect does not keep) only call back.
	private void apply(Vector3 value, float ratio)
	{
		Color color = new Color(value.x, value.y, value.z, Mathf.Lerp(fromAlpha, toAlpha, ratio));
		switch (wholeKind())
		{
			case TweenAction.MOVE:
				trans.position = value;
				break;
			case TweenAction.MOVE_LOCAL:
				trans.localPosition = value;
				break;
			case TweenAction.MOVE_CURVED:
				trans.position = path.point(value.x);
				break;
			case TweenAction.MOVE_CURVED_LOCAL:
				trans.localPosition = path.point(value.x);
				break;
			case TweenAction.MOVE_SPLINE:
				trans.position = spline.point(value.x);
				break;
			case TweenAction.MOVE_SPLINE_LOCAL:
				trans.localPosition = spline.point(value.x);
				break;
			case TweenAction.CANVAS_MOVE:
				rectTransform.localPosition = new Vector3(0f, 0f, value.z);
				rectTransform.anchoredPosition = value;
				break;
			case TweenAction.SCALE:
				trans.localScale = value;
				break;
			case TweenAction.ROTATE:
				trans.eulerAngles = value;
				break;
			case TweenAction.ROTATE_LOCAL:
				trans.localEulerAngles = value;
				break;
			case TweenAction.ROTATE_AROUND:
				// The point that setPoint gave is not read, so the target turns about its own
				// pivot, whereas LeanTween turns it about that point.
				trans.rotation = Quaternion.AngleAxis(value.x, axis) * origRotation;
				break;
			case TweenAction.ROTATE_AROUND_LOCAL:
				trans.localRotation = origRotation * Quaternion.AngleAxis(value.x, axis);
				break;
			case TweenAction.ALPHA:
			case TweenAction.ALPHA_VERTEX:
			case TweenAction.TEXT_ALPHA:
				foreach (Graphic graphic in graphics())
					graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, value.x);
				break;
			case TweenAction.COLOR:
			case TweenAction.TEXT_COLOR:
				foreach (Graphic graphic in graphics())
					graphic.color = color;
				break;
			case TweenAction.GUI_MOVE:
				ltRect.rect.position = value;
				break;
			case TweenAction.GUI_SCALE:
				ltRect.rect.size = value;
				break;
		}
		if (onUpdateFloat != null)
			onUpdateFloat(value.x);
		if (onUpdateFloatRatio != null)
			onUpdateFloatRatio(value.x, ratio);
		if (onUpdateFloatObject != null)
			onUpdateFloatObject(value.x, onUpdateParam);
		if (onUpdateVector2 != null)
			onUpdateVector2(value);
		if (onUpdateVector3 != null)
			onUpdateVector3(value);
		if (onUpdateVector3Object != null)
			onUpdateVector3Object(value, onUpdateParam);
		if (onUpdateColor != null)
			onUpdateColor(color);
	}
}
