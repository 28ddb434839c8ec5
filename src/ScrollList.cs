using UnityEngine;

public abstract class ScrollList<T> : MonoBehaviour
{
	public virtual void Awake()
	{
	}

	protected abstract void ReturnItem(T item);

	protected abstract void SetItemActive(T item, bool active);
}
