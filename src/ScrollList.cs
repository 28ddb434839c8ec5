using System.Collections.Generic;
using UnityEngine;

public abstract class ScrollList<T> : MonoBehaviour
{
	/// <summary>
	/// The items shown, taken from a pool and given back to it by ReturnItem.
	/// </summary>
	protected List<T> items = new List<T>();

	public virtual void Awake()
	{
	}

	protected T AddItem(Pool pool)
	{
		T item = pool.Retrieve().GetComponent<T>();
		items.Add(item);
		return item;
	}

	protected void ReturnItems()
	{
		foreach (T item in items)
		{
			ReturnItem(item);
		}
		items.Clear();
	}

	protected abstract void ReturnItem(T item);
	protected abstract void SetItemActive(T item, bool active);
}
