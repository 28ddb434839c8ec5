using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Pools debris elements by id. Each id has at most maxElementsPerDebrisType elements.
/// </summary>
public class DebrisManager : MonoBehaviorSingleton<DebrisManager>
{
	public ParticleSystem smokePrefab;
	public int maxElementsPerDebrisType;
	/// <summary>
	/// ids and debrisElements are parallel arrays: ids[i] names the list in debrisElements[i].
	/// </summary>
	public string[] ids;
	public DebrisElementList[] debrisElements;
	private Dictionary<string, List<DebrisElement>> debrisMap;
	/// <summary>
	/// Per-id offset of the next pooled element to reuse.
	/// </summary>
	private Dictionary<string, int> indexOffsetMap;

	protected override void Initialize()
	{
	}

	/// <summary>
	/// density defaults to 0.2 when not given.
	/// </summary>
	public void DebrisExplosion(string debrisID, Vector3 position, float velocitySpread, float density = 0.2f)
	{
	}

	/// <summary>
	/// Serializable wrapper, needed because the Inspector cannot show a List inside an array
	/// directly.
	/// </summary>
	[System.Serializable]
	public class DebrisElementList
	{
		public List<DebrisElement> debris;
	}
}
