using System.Collections.Generic;

/// <summary>
/// Entries of type E keyed by their Id. Each list type T is reached through its static Instance.
/// </summary>
public class MasterList<T, E> where T : MasterList<T, E>, new() where E : MasterListEntry
{
	public static T Instance;

	protected Dictionary<string, E> entries = new Dictionary<string, E>();
	protected List<E> entriesList = new List<E>();

	public void AddEntry(E entry)
	{
		if (entries.ContainsKey(entry.Id))
			entriesList.Remove(entries[entry.Id]);
		entries[entry.Id] = entry;
		entriesList.Add(entry);
	}

	public E GetEntry(string id)
	{
		E entry;
		entries.TryGetValue(id, out entry);
		return entry;
	}

	public List<E> GetEntries()
	{
		return entriesList;
	}

	public List<string> GetKeys()
	{
		return new List<string>(entries.Keys);
	}
}
