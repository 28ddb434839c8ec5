using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Copies of one prefab under a parent, handed out and taken back; a copy is made whenever none is
/// free.
/// </summary>
public class Pool
{
	private GameObject prefab;
	private Transform parent;
	private Stack<GameObject> available = new Stack<GameObject>();

	public Pool(GameObject prefab, Transform parent)
	{
		this.prefab = prefab;
		this.parent = parent;
	}

	public GameObject Retrieve()
	{
		GameObject go = (available.Count > 0) ? available.Pop() : Object.Instantiate(prefab);
		go.transform.SetParent(parent);
		go.SetActive(true);
		return go;
	}

	public void Return(GameObject go)
	{
		go.SetActive(false);
		available.Push(go);
	}
}
