// Stand-in for the Unity engine: MonoBehaviour, coroutines and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken, m_Started, m_EnableCalled;

		public Coroutine StartCoroutine(IEnumerator routine) { return Scene.StartCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { Scene.StopCoroutines(this, c => c.m_Routine == routine); }
		public void StopCoroutine(Coroutine routine) { Scene.StopCoroutines(this, c => c == routine); }
		public void StopAllCoroutines() { Scene.StopCoroutines(this, c => true); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal bool m_Done, m_EndOfFrame;
		internal int m_YieldFrame;
		internal float m_ResumeAt;
		internal object m_Wait;
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_IsDone;
		public virtual bool isDone { get { return m_IsDone; } }
		/// <summary>
		/// Progress jumps straight from 0 to 1 here, while Unity reports the values in between as
		/// the operation runs.
		/// </summary>
		public virtual float progress { get { return isDone ? 1f : 0f; } }
	}
}
