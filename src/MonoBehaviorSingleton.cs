/*
 * Instance returns whichever subclass object ran Awake last, and null before any Awake. Awake
 * stores the object before calling Initialize. OnDestroy calls Destroy first and then clears
 * Instance, but only when Instance still refers to this object.
 */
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

	private void Awake()
	{
		instance = (T)this;
		Initialize();
	}

	private void OnDestroy()
	{
		Destroy();
		if (instance == this)
		{
			instance = null;
		}
	}

	protected virtual void Initialize()
	{
	}

	protected virtual void Destroy()
	{
	}
}
