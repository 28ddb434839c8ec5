using System.Collections.Generic;
using UnityEngine;

public class BenchmarkGUI : MonoBehaviour
{
	public GameObject[] prefabs;

	private int currentIndex;
	private int currentMultiplier;
	private List<GameObject> instances;
	private bool dynamicBatching;

	public void Start()
	{
	}

	public void OnGUI()
	{
	}

	public void Clear()
	{
	}

	/// <summary>
	/// Instantiates count copies of one prefab; Clear removes the instances again.
	/// </summary>
	public void InstancePrefab(GameObject prefab, int count)
	{
	}
}
