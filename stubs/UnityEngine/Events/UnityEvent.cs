// Stand-in for the Unity engine: UnityAction delegates and UnityEvent.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	// Listeners run in the order added; a listener added or removed during Invoke takes effect next time.
	public abstract class UnityEventBase<TAction>
	{
		readonly List<TAction> m_Calls = new List<TAction>();

		public void AddListener(TAction call) { m_Calls.Add(call); }
		public void RemoveListener(TAction call) { m_Calls.Remove(call); }
		public void RemoveAllListeners() { m_Calls.Clear(); }
		protected TAction[] Calls() { return m_Calls.ToArray(); }
	}

	public class UnityEvent : UnityEventBase<UnityAction>
	{
		public void Invoke()
		{
			foreach (UnityAction call in Calls()) call();
		}
	}

	public abstract class UnityEvent<T0> : UnityEventBase<UnityAction<T0>>
	{
		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in Calls()) call(arg0);
		}
	}
}
