using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Loads a feature image from a URL and shows a processing indicator while it loads.
/// </summary>
public class FeatureNotificationImageGUI : MonoBehaviour
{
	private WWW imageRequest;
	private float requestTime;
	public GUI3DObject processing;
	private GUI3DObject image;
	
	/// <summary>
	/// Static, so the texture cache is shared by every instance and keyed by URL.
	/// </summary>
	private static Dictionary<string, Texture2D> cache = null;
	
	private void Awake()
	{
	}
	
	private static void WriteToFileCache(Texture2D texture, string url)
	{
	}
	
	public void Initialize(string url)
	{
	}
	
	private void UpdateImage(Texture2D tex)
	{
	}
	
	public void Update()
	{
	}
}
