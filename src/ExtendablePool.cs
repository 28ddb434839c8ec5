using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out copies of a prefab and takes them back; it grows by one copy whenever it is empty.
/// </summary>
public class ExtendablePool<T> where T : MonoBehaviour, PoolableObject<T>
{
	private T prefab;
	private Stack<T> available = new Stack<T>();

	public ExtendablePool(T prefab)
	{
		this.prefab = prefab;
	}

	public T Retrieve()
	{
		T item = (available.Count > 0) ? available.Pop() : Object.Instantiate(prefab);
		item.gameObject.SetActive(true);
		item.OnRetrieve(this);
		return item;
	}

	public void Return(T item)
	{
		item.OnReturn();
		item.gameObject.SetActive(false);
		available.Push(item);
	}
}
