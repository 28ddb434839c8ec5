using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Keeps the ids the player has already seen.
/// </summary>
public class NewTracker<T> where T : NewTracker<T>, new()
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new T();
			}
			return instance;
		}
	}

	/// <summary>
	/// Whether the id is new: the first time it is, and from then on it is known, under the PlayerPrefs key
	/// of T's PLAYER_PREFS_ID.
	/// </summary>
	public bool IsNew(string id)
	{
		string key = (string)typeof(T).GetField("PLAYER_PREFS_ID", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		List<string> known = new List<string>(PlayerPrefs.GetString(key).Split(','));
		if (known.Contains(id))
		{
			return false;
		}
		known.Add(id);
		PlayerPrefs.SetString(key, string.Join(",", known.ToArray()));
		return true;
	}
}
