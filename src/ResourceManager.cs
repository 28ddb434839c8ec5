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

	public T LoadAsset<T>(string bundleName, string assetName) where T : Object
	{
		return null;
	}
}
