using System;
using System.Collections.Generic;

/// <summary>
/// Ordered id to value pairs read from a master list (resource amounts, building levels, ...).
/// </summary>
public class KeyValueCollection : Dictionary<string, string>
{
	/// <summary>
	/// Reads "id:value" pairs separated by commas.
	/// </summary>
	public static KeyValueCollection Parse(string text)
	{
		KeyValueCollection collection = new KeyValueCollection();
		foreach (string pair in text.Split(',', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] keyValue = pair.Split(':');
			collection[keyValue[0].Trim()] = keyValue[1].Trim();
		}
		return collection;
	}
}
