/*
 * List helpers that pick one element at random through UnityEngine.Random, or turn every item into
 * its ToString text.
 */
using System.Collections.Generic;

public static class ListExtensions
{
	public static T GetRandom<T>(this List<T> list)
	{
		// Random.Range's int form excludes the upper bound, so for Count 3 the index is 0, 1 or 2;
		// an empty list throws.
		return list[UnityEngine.Random.Range(0, list.Count)];
	}

	public static List<string> CreateListOfStringsFromList<T>(this List<T> list)
	{
		List<string> strings = new List<string>();
		foreach (T item in list)
		{
			strings.Add(item.ToString());
		}
		return strings;
	}
}
