using UnityEngine;

/**
	Base Class to derive from when implementing a singleton.
*/
public class MonoBehaviorSingleton<T> : MonoBehaviour where T : MonoBehaviorSingleton<T>
{
	static private T instance = null;

	public static T Instance
	{
		get { return instance; }
	}

	protected virtual void Initialize()
	{
	}

	protected virtual void Destroy()
	{
	}
}
