// Stand-in for LeanTween: each call makes an LTDescr of its kind (TweenAction) and lists it; the LeanTween component on
// tweenEmpty runs the listed tweens each frame, linearly (no easing), until they end or are cancelled.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeanTween : MonoBehaviour
{
	public static bool throwErrors = true;
	public static float tau = Mathf.PI * 2f;
	public static float dtManual;
	public static int startSearch;
	public static LTDescr d;
	public static int EVENTS_MAX = 10;
	public static int LISTENERS_MAX = 10;

	private static List<LTDescr> tweens = new List<LTDescr>();
	private static Dictionary<int, List<Action<LTEvent>>> listeners = new Dictionary<int, List<Action<LTEvent>>>();
	private static uint lastId;
	private static int maxTweens = 400;
	private static GameObject _tweenEmpty;

	public static int maxSearch
	{
		get { return tweens.Count - 1; }
	}

	public static int tweensRunning
	{
		get { return tweens.Count; }
	}

	public static GameObject tweenEmpty
	{
		get
		{
			init();
			return _tweenEmpty;
		}
	}

	public static void init() { init(maxTweens); }

	// Makes the object whose LeanTween component runs the tweens, kept across level loads; again
	// when it was destroyed (the engine's reset).
	public static void init(int maxSimultaneousTweens)
	{
		maxTweens = maxSimultaneousTweens;
		if (_tweenEmpty == null)
		{
			_tweenEmpty = new GameObject("~LeanTween");
			_tweenEmpty.AddComponent<LeanTween>();
			DontDestroyOnLoad(_tweenEmpty);
		}
	}

	public static void reset() { tweens.Clear(); }
	public void Update() { update(); }

	// The tweens stop with the component that runs them.
	public void OnDestroy()
	{
		tweens.Clear();
	}

	public void OnLevelWasLoaded(int lvl)
	{
	}

	// Advances every tween that is not paused by one frame. A tween whose target was destroyed goes
	// with it; one that has ended leaves the list, then its onComplete callbacks run.
	public static void update()
	{
		foreach (LTDescr descr in tweens.ToArray())
		{
			if (!tweens.Contains(descr) || descr.direction == 0f)
				continue;
			if (!ReferenceEquals(descr.trans, null) && descr.trans == null)
				tweens.Remove(descr);
			else if (descr.advance())
			{
				tweens.Remove(descr);
				if (descr.destroyOnComplete && descr.trans != null)
					Destroy(descr.trans.gameObject);
				descr.complete();
			}
		}
	}

	public static void removeTween(int i)
	{
		if (i >= 0 && i < tweens.Count)
			tweens.RemoveAt(i);
	}

	/// <summary>
	/// The index is ignored and every tween with this uniqueId is removed, unlike LeanTween, which
	/// removes the tween in slot i only when that slot's id matches uniqueId.
	/// </summary>
	public static void removeTween(int i, int uniqueId) { cancel(uniqueId); }

	public static Vector3[] add(Vector3[] a, Vector3 b)
	{
		Vector3[] c = new Vector3[a.Length];
		for (int i = 0; i < a.Length; i++)
			c[i] = a[i] + b;
		return c;
	}

	public static float closestRot(float from, float to)
	{
		float diff = to - from;
		while (diff > 180f) diff -= 360f;
		while (diff < -180f) diff += 360f;
		return from + diff;
	}

	/// <summary>
	/// The flag is ignored and the tweens are dropped without running any onComplete, unlike
	/// LeanTween's cancelAll, which runs each tween's onComplete first when passed true.
	/// </summary>
	public static void cancelAll(bool includeRecursive) { tweens.Clear(); }
	public static void cancel(int uniqueId) { tweens.RemoveAll(t => t.uniqueId == uniqueId); }
	public static void cancel(int uniqueId, bool includeRecursive) { cancel(uniqueId); }
	public static void cancel(GameObject gameObject) { tweens.RemoveAll(t => t.trans == gameObject.transform); }
	/// <summary>
	/// The GameObject is ignored and tweens are matched by uniqueId alone, unlike LeanTween, which
	/// also checks that the tween's object is the one passed in.
	/// </summary>
	public static void cancel(GameObject gameObject, int uniqueId) { cancel(uniqueId); }
	public static void cancel(LTRect ltRect, int uniqueId) { cancel(uniqueId); }
	public static LTDescr descr(int uniqueId) { return tweens.Find(t => t.uniqueId == uniqueId); }
	public static LTDescr description(int uniqueId) { return descr(uniqueId); }

	private static void setPaused(Predicate<LTDescr> match, bool paused)
	{
		foreach (LTDescr descr in tweens.FindAll(match))
		{
			if (paused)
				descr.pause();
			else
				descr.resume();
		}
	}

	public static void pause(GameObject gameObject) { setPaused(t => t.trans == gameObject.transform, true); }
	public static void pause(int uniqueId) { setPaused(t => t.uniqueId == uniqueId, true); }
	public static void pauseAll() { setPaused(t => true, true); }
	public static void resumeAll() { setPaused(t => true, false); }
	public static void resume(GameObject gameObject) { setPaused(t => t.trans == gameObject.transform, false); }
	public static void resume(int uniqueId) { setPaused(t => t.uniqueId == uniqueId, false); }

	public static bool isTweening(LTRect ltRect) { return tweens.Exists(t => t.ltRect == ltRect); }
	public static bool isTweening(int uniqueId) { return descr(uniqueId) != null; }
	public static bool isTweening(GameObject gameObject) { return tweens.Exists(t => t.trans == gameObject.transform); }

	/// <summary>
	/// Draws nothing in this stub, unlike LeanTween, which draws the bezier path with Gizmos lines.
	/// </summary>
	public static void drawBezierPath(Vector3 pt, Vector3 a, Vector3 b, Vector3 b2, float w, Transform tr)
	{
	}

	public static object logError(string error)
	{
		if (throwErrors)
			Debug.LogError(error);
		else
			Debug.Log(error);
		return null;
	}

	public static LTDescr options() { return options(new LTDescr()); }

	public static LTDescr options(LTDescr seed)
	{
		init();
		seed.reset();
		seed.setId(++lastId);
		tweens.Add(seed);
		return seed;
	}

	private static LTDescr tween(Transform trans, Vector3 to, float time, TweenAction type)
	{
		LTDescr descr = options();
		descr.trans = trans;
		descr.to = to;
		descr.time = time;
		descr.type = type;
		return descr;
	}

	private static LTDescr tween(GameObject gameObject, Vector3 to, float time, TweenAction type)
	{
		return tween(gameObject.transform, to, time, type);
	}

	private static LTDescr tween(GameObject gameObject, float to, float time, TweenAction type)
	{
		return tween(gameObject.transform, new Vector3(to, 0f, 0f), time, type);
	}

	private static LTDescr tween(RectTransform rectTransform, Vector3 to, float time, TweenAction type)
	{
		LTDescr descr = tween((Transform)rectTransform, to, time, type);
		descr.rectTransform = rectTransform;
		return descr;
	}

	private static LTDescr tween(LTRect ltRect, Vector3 to, float time, TweenAction type)
	{
		LTDescr descr = tween((Transform)null, to, time, type);
		descr.ltRect = ltRect;
		return descr;
	}

	// alpha and textAlpha take (from, to), as their Wraps read them; the time comes from setTime.
	public static LTDescr play(RectTransform rectTransform, Sprite[] sprites) { return tween(rectTransform, Vector3.zero, 0f, TweenAction.CANVAS_PLAYSPRITE).setSprites(sprites); }
	public static LTDescr alpha(RectTransform rectTransform, float from, float to) { return tween(rectTransform, new Vector3(to, 0f, 0f), 0f, TweenAction.ALPHA).setFrom(from); }
	public static LTDescr alpha(LTRect ltRect, float from, float to) { return tween(ltRect, new Vector3(to, 0f, 0f), 0f, TweenAction.GUI_ALPHA).setFrom(from); }
	public static LTDescr alpha(GameObject gameObject, float from, float to) { return tween(gameObject, to, 0f, TweenAction.ALPHA).setFrom(from); }
	public static LTDescr textAlpha(RectTransform rectTransform, float from, float to) { return tween(rectTransform, new Vector3(to, 0f, 0f), 0f, TweenAction.TEXT_ALPHA).setFrom(from); }
	public static LTDescr alphaVertex(GameObject gameObject, float alpha, float duration) { return tween(gameObject, alpha, duration, TweenAction.ALPHA_VERTEX); }
	public static LTDescr color(RectTransform rectTransform, Color to, float duration) { return tween(rectTransform, Vector3.zero, duration, TweenAction.COLOR).setToColor(to); }
	public static LTDescr color(GameObject gameObject, Color to, float duration) { return tween(gameObject, Vector3.zero, duration, TweenAction.COLOR).setToColor(to); }
	public static LTDescr textColor(RectTransform rectTransform, Color to, float duration) { return tween(rectTransform, Vector3.zero, duration, TweenAction.TEXT_COLOR).setToColor(to); }
	public static LTDescr delayedCall(float delayTime, Action<object> callback) { return tween((Transform)null, Vector3.zero, delayTime, TweenAction.CALLBACK).setOnComplete(callback); }
	public static LTDescr delayedCall(float delayTime, Action callback) { return tween((Transform)null, Vector3.zero, delayTime, TweenAction.CALLBACK).setOnComplete(callback); }
	public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action<object> callback) { return tween(gameObject, Vector3.zero, delayTime, TweenAction.CALLBACK).setOnComplete(callback); }
	public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action callback) { return tween(gameObject, Vector3.zero, delayTime, TweenAction.CALLBACK).setOnComplete(callback); }
	public static LTDescr destroyAfter(LTRect rect, float delayTime) { return tween(rect, Vector3.zero, delayTime, TweenAction.CALLBACK); }

	// Path moves go from 0 to 1 along their path.
	public static LTDescr move(GameObject gameObject, LTSpline spline, float time)
	{
		LTDescr descr = tween(gameObject, Vector3.right, time, TweenAction.MOVE_SPLINE);
		descr.spline = spline;
		return descr;
	}

	public static LTDescr moveLocal(GameObject gameObject, LTSpline spline, float time)
	{
		LTDescr descr = move(gameObject, spline, time);
		descr.type = TweenAction.MOVE_SPLINE_LOCAL;
		return descr;
	}

	public static LTDescr move(LTRect ltRect, Vector2 to, float time) { return tween(ltRect, to, time, TweenAction.GUI_MOVE); }
	public static LTDescr move(RectTransform rectTransform, Vector3 to, float time) { return tween(rectTransform, to, time, TweenAction.CANVAS_MOVE); }
	public static LTDescr move(GameObject gameObject, LTBezierPath path, float time) { return tween(gameObject, Vector3.right, time, TweenAction.MOVE_CURVED).setPath(path); }
	public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return tween(gameObject, to, time, TweenAction.MOVE); }
	public static LTDescr move(GameObject gameObject, Vector2 to, float time) { return tween(gameObject, new Vector3(to.x, to.y, gameObject.transform.position.z), time, TweenAction.MOVE); }
	public static LTDescr move(GameObject gameObject, Vector3[] to, float time) { return move(gameObject, new LTBezierPath(to), time); }
	public static LTDescr moveSpline(GameObject gameObject, Vector3[] to, float time) { return move(gameObject, new LTSpline(to), time); }
	public static LTDescr moveSplineLocal(GameObject gameObject, Vector3[] to, float time) { return moveLocal(gameObject, new LTSpline(to), time); }
	public static LTDescr moveMargin(LTRect ltRect, Vector2 to, float time) { return tween(ltRect, to, time, TweenAction.GUI_MOVE_MARGIN); }
	public static LTDescr moveX(RectTransform rectTransform, float to, float time) { return tween(rectTransform, new Vector3(to, 0f, 0f), time, TweenAction.CANVAS_MOVE_X); }
	public static LTDescr moveX(GameObject gameObject, float to, float time) { return tween(gameObject, to, time, TweenAction.MOVE_X); }
	public static LTDescr moveY(RectTransform rectTransform, float to, float time) { return tween(rectTransform, new Vector3(to, 0f, 0f), time, TweenAction.CANVAS_MOVE_Y); }
	public static LTDescr moveY(GameObject gameObject, float to, float time) { return tween(gameObject, to, time, TweenAction.MOVE_Y); }
	public static LTDescr moveZ(RectTransform rectTransform, float to, float time) { return tween(rectTransform, new Vector3(to, 0f, 0f), time, TweenAction.CANVAS_MOVE_Z); }
	public static LTDescr moveZ(GameObject gameObject, float to, float time) { return tween(gameObject, to, time, TweenAction.MOVE_Z); }
	public static LTDescr moveLocal(GameObject gameObject, LTBezierPath path, float time) { return tween(gameObject, Vector3.right, time, TweenAction.MOVE_CURVED_LOCAL).setPath(path); }
	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) { return tween(gameObject, to, time, TweenAction.MOVE_LOCAL); }
	public static LTDescr moveLocal(GameObject gameObject, Vector3[] to, float time) { return moveLocal(gameObject, new LTBezierPath(to), time); }
	public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return tween(gameObject, to, time, TweenAction.MOVE_LOCAL_X); }
	public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return tween(gameObject, to, time, TweenAction.MOVE_LOCAL_Y); }
	public static LTDescr moveLocalZ(GameObject gameObject, float to, float time) { return tween(gameObject, to, time, TweenAction.MOVE_LOCAL_Z); }
	public static LTDescr rotate(RectTransform rectTransform, float to, float time) { return tween(rectTransform, new Vector3(to, 0f, 0f), time, TweenAction.ROTATE_Z); }
	public static LTDescr rotate(LTRect ltRect, float to, float time) { return tween(ltRect, new Vector3(to, 0f, 0f), time, TweenAction.GUI_ROTATE); }
	public static LTDescr rotate(GameObject gameObject, Vector3 to, float time) { return tween(gameObject, to, time, TweenAction.ROTATE); }
	public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time) { return tween(gameObject, to, time, TweenAction.ROTATE_LOCAL); }
	public static LTDescr rotateX(GameObject gameObject, float to, float time) { return tween(gameObject, to, time, TweenAction.ROTATE_X); }
	public static LTDescr rotateY(GameObject gameObject, float to, float time) { return tween(gameObject, to, time, TweenAction.ROTATE_Y); }
	public static LTDescr rotateZ(GameObject gameObject, float to, float time) { return tween(gameObject, to, time, TweenAction.ROTATE_Z); }
	public static LTDescr rotateAround(RectTransform rectTransform, Vector3 axis, float add, float time) { return tween(rectTransform, new Vector3(add, 0f, 0f), time, TweenAction.ROTATE_AROUND).setAxis(axis); }
	public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time) { return tween(gameObject, add, time, TweenAction.ROTATE_AROUND).setAxis(axis); }
	public static LTDescr rotateAroundLocal(RectTransform rectTransform, Vector3 axis, float add, float time) { return tween(rectTransform, new Vector3(add, 0f, 0f), time, TweenAction.ROTATE_AROUND_LOCAL).setAxis(axis); }
	public static LTDescr rotateAroundLocal(GameObject gameObject, Vector3 axis, float add, float time) { return tween(gameObject, add, time, TweenAction.ROTATE_AROUND_LOCAL).setAxis(axis); }
	public static LTDescr scale(RectTransform rectTransform, Vector3 to, float time) { return tween(rectTransform, to, time, TweenAction.SCALE); }
	public static LTDescr scale(LTRect ltRect, Vector2 to, float time) { return tween(ltRect, to, time, TweenAction.GUI_SCALE); }
	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return tween(gameObject, to, time, TweenAction.SCALE); }
	public static LTDescr scaleX(GameObject gameObject, float to, float time) { return tween(gameObject, to, time, TweenAction.SCALE_X); }
	public static LTDescr scaleY(GameObject gameObject, float to, float time) { return tween(gameObject, to, time, TweenAction.SCALE_Y); }
	public static LTDescr scaleZ(GameObject gameObject, float to, float time) { return tween(gameObject, to, time, TweenAction.SCALE_Z); }
	public static LTDescr value(GameObject gameObject, float from, float to, float time) { return tween(gameObject, to, time, TweenAction.VALUE).setFrom(from); }
	public static LTDescr value(GameObject gameObject, Vector2 from, Vector2 to, float time) { return tween(gameObject, to, time, TweenAction.VALUE).setFrom(from); }
	public static LTDescr value(GameObject gameObject, Vector3 from, Vector3 to, float time) { return tween(gameObject, to, time, TweenAction.VALUE).setFrom(from); }
	public static LTDescr value(GameObject gameObject, Color from, Color to, float time) { return tween(gameObject, Vector3.zero, time, TweenAction.VALUE).setFromColor(from).setToColor(to); }
	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time) { return value(gameObject, from, to, time).setOnUpdate(callOnUpdate); }
	public static LTDescr value(GameObject gameObject, Action<float, object> callOnUpdate, float from, float to, float time) { return value(gameObject, from, to, time).setOnUpdateObject(callOnUpdate); }
	public static LTDescr value(GameObject gameObject, Action<Vector2> callOnUpdate, Vector2 from, Vector2 to, float time) { return value(gameObject, from, to, time).setOnUpdateVector2(callOnUpdate); }
	public static LTDescr value(GameObject gameObject, Action<Vector3> callOnUpdate, Vector3 from, Vector3 to, float time) { return value(gameObject, from, to, time).setOnUpdateVector3(callOnUpdate); }
	public static LTDescr value(GameObject gameObject, Action<Color> callOnUpdate, Color from, Color to, float time) { return value(gameObject, from, to, time).setOnUpdateColor(callOnUpdate); }
	// Nothing plays aloud: the sound's tween ends in its first frame.
	public static LTDescr delayedSound(AudioClip audio, Vector3 pos, float volume) { return tween((Transform)null, pos, 0f, TweenAction.DELAYED_SOUND).setFrom(volume).setAudio(audio); }
	public static LTDescr delayedSound(GameObject gameObject, AudioClip audio, Vector3 pos, float volume) { return tween(gameObject.transform, pos, 0f, TweenAction.DELAYED_SOUND).setFrom(volume).setAudio(audio); }

	/// <summary>
	/// The lists grow without limit, and adding the same callback twice makes it run twice per
	/// dispatch, unlike LeanTween, which keeps listeners in fixed slots sized by EVENTS_MAX and
	/// LISTENERS_MAX and skips a callback already added for the same caller.
	/// </summary>
	public static void addListener(int eventId, Action<LTEvent> callback)
	{
		if (!listeners.ContainsKey(eventId))
			listeners[eventId] = new List<Action<LTEvent>>();
		listeners[eventId].Add(callback);
	}

	/// <summary>
	/// The caller is dropped, so a later removeListener with any caller removes the callback,
	/// unlike LeanTween, which stores the caller with each listener and removes only a matching
	/// caller and callback pair.
	/// </summary>
	public static void addListener(GameObject caller, int eventId, Action<LTEvent> callback) { addListener(eventId, callback); }
	public static bool removeListener(int eventId, Action<LTEvent> callback) { return listeners.ContainsKey(eventId) && listeners[eventId].Remove(callback); }
	public static bool removeListener(GameObject caller, int eventId, Action<LTEvent> callback) { return removeListener(eventId, callback); }
	public static void dispatchEvent(int eventId) { dispatchEvent(eventId, null); }

	public static void dispatchEvent(int eventId, object data)
	{
		if (!listeners.ContainsKey(eventId))
			return;
		foreach (Action<LTEvent> callback in listeners[eventId].ToArray())
			callback(new LTEvent(eventId, data));
	}
}
