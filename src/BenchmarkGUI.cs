/*
 * Unity GUI that spawns copies of the listed prefabs in a grid, shows how many exist, and destroys
 * them all on Clear. Start must run before OnGUI, because it creates the instance list every
 * button uses.
 */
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
		instances = new List<GameObject>();
		currentMultiplier = 1;
	}

	/// <summary>
	/// A button per prefab adds ten times the multiplier of it; the multiplier runs from 1 to 10.
	/// </summary>
	public void OnGUI()
	{
		for (int i = 0; i < prefabs.Length; i++)
		{
			if (GUI.Button(new Rect(10, 10 + i * 30, 200, 25), prefabs[i].name))
			{
				currentIndex = i;
				InstancePrefab(prefabs[i], 10 * currentMultiplier);
			}
		}
		if (GUI.Button(new Rect(220, 10, 100, 25), "x" + currentMultiplier))
		{
			// Cycles through 1 to 10: 10 % 10 + 1 gives 1, and 3 % 10 + 1 gives 4.
			currentMultiplier = currentMultiplier % 10 + 1;
		}
		if (GUI.Button(new Rect(220, 40, 100, 25), "Clear"))
		{
			Clear();
		}
		GUI.Label(new Rect(220, 70, 300, 25), instances.Count + " instances");
	}

	public void Clear()
	{
		foreach (GameObject instance in instances)
		{
			Destroy(instance);
		}
		instances.Clear();
	}

	public void InstancePrefab(GameObject prefab, int count)
	{
		for (int i = 0; i < count; i++)
		{
			// Copies are laid out in rows of ten along x, with a new row along z every ten. Copy
			// 23 sits at (3, 0, 2).
			instances.Add((GameObject)Instantiate(prefab, new Vector3(i % 10, 0, i / 10), Quaternion.identity));
		}
	}
}
