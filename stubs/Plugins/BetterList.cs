// Stand-in for NGUI's BetterList: a plain list; foreach walks by index, so items may be added or removed meanwhile.
using System.Collections.Generic;

public class BetterList<T>
{
	private List<T> items = new List<T>();

	public void Add(T item)
	{
		items.Add(item);
	}

	public bool Contains(T item)
	{
		return items.Contains(item);
	}

	public bool Remove(T item)
	{
		return items.Remove(item);
	}

	public IEnumerator<T> GetEnumerator()
	{
		for (int i = 0; i < items.Count; i++)
			yield return items[i];
	}
}
