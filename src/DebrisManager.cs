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

	/// <summary>
	/// Each id's elements are made here, cycling through its list, and wait inactive.
	/// </summary>
	protected override void Initialize()
	{
		debrisMap = new Dictionary<string, List<DebrisElement>>();
		indexOffsetMap = new Dictionary<string, int>();
		for (int i = 0; i < ids.Length; i++)
		{
			List<DebrisElement> pool = new List<DebrisElement>();
			for (int j = 0; j < maxElementsPerDebrisType; j++)
			{
				DebrisElement element = Instantiate(debrisElements[i].debris[j % debrisElements[i].debris.Count]);
				element.transform.SetParent(transform);
				element.gameObject.SetActive(false);
				pool.Add(element);
			}
			debrisMap[ids[i]] = pool;
			indexOffsetMap[ids[i]] = 0;
		}
	}

	/// <summary>
	/// density defaults to 0.2 when not given.
	/// Throws out that share of the id's elements, the ones out longest first, with a smoke.
	/// </summary>
	public void DebrisExplosion(string debrisID, Vector3 position, float velocitySpread, float density = 0.2f)
	{
		List<DebrisElement> pool = debrisMap[debrisID];
		int count = (int)System.Math.Ceiling(pool.Count * density);
		for (int i = 0; i < count; i++)
		{
			Vector3 velocity = new Vector3(Random.Range(-velocitySpread, velocitySpread), velocitySpread, Random.Range(-velocitySpread, velocitySpread));
			pool[(indexOffsetMap[debrisID] + i) % pool.Count].Explode(position, velocity);
		}
		indexOffsetMap[debrisID] = (indexOffsetMap[debrisID] + count) % pool.Count;
		((ParticleSystem)Instantiate(smokePrefab, position, Quaternion.identity)).gameObject.SetActive(true);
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
