using UnityEngine;

public class ResourceManager : MonoBehaviour
{
	private static ResourceManager instance;

	public static ResourceManager GetInstance()
	{
		if (instance == null)
		{
			instance = new GameObject("ResourceManager").AddComponent<ResourceManager>();
		}
		return instance;
	}

	/// <summary>
	/// A bundle's assets are read from its folder in Resources.
	/// </summary>
	public T LoadAsset<T>(string bundleName, string assetName) where T : Object
	{
		return Resources.Load<T>(bundleName + "/" + assetName);
	}
}
