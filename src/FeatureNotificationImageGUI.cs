/*
 * Shows a notification's image on the attached object, looking it up first in a static in-memory
 * map keyed by address, then in a PNG file in the persistent data folder, and only then
 * downloading it. Initialize starts the lookup and Update polls the download. On success the
 * texture goes into both caches before it is shown. The processing object stays active only while
 * a download is pending.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class FeatureNotificationImageGUI : MonoBehaviour
{
	private WWW imageRequest;
	private float requestTime;
	public GUI3DObject processing;
	private GUI3DObject image;
	
	/// <summary>
	/// Static, so every instance shares it for the whole run; Awake creates it on first use.
	/// </summary>
	private static Dictionary<string, Texture2D> cache = null;
	
	private void Awake()
	{
		image = GetComponent<GUI3DObject>();
		if (cache == null)
		{
			cache = new Dictionary<string, Texture2D>();
		}
	}
	
	/// <summary>
	/// The file in the persistent data folder that keeps the image of an address.
	/// </summary>
	private static string GetFileCachePath(string url)
	{
		// The file name is the hex MD5 of the address's UTF-8 bytes plus ".image", so one address
		// always maps to the same file; the bytes inside are PNG.
		return Path.Combine(Application.persistentDataPath, System.Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(url))) + ".image");
	}
	
	private static void WriteToFileCache(Texture2D texture, string url)
	{
		File.WriteAllBytes(GetFileCachePath(url), texture.EncodeToPNG());
	}
	
	/// <summary>
	/// The image comes from the texture cache, else from the file cache, else from its address.
	/// </summary>
	public void Initialize(string url)
	{
		Texture2D tex;
		string path = GetFileCachePath(url);
		// A hit in the memory map skips the disk; with neither cache holding the address, tex
		// stays null and a download starts below.
		if (!cache.TryGetValue(url, out tex) && File.Exists(path))
		{
			// LoadImage resizes this 2x2 placeholder to the stored image's size.
			tex = new Texture2D(2, 2);
			tex.LoadImage(File.ReadAllBytes(path));
			cache[url] = tex;
		}
		image.SetVisible(false);
		processing.gameObject.SetActive(tex == null);
		imageRequest = (tex == null) ? new WWW(url) : null;
		if (tex != null)
		{
			UpdateImage(tex);
		}
	}
	
	private void UpdateImage(Texture2D tex)
	{
		image.GetComponent<Renderer>().material.mainTexture = tex;
		image.SetVisible(true);
	}
	
	public void Update()
	{
		// On a failed download the spinner hides and the image stays hidden, with nothing cached.
		if (imageRequest != null && imageRequest.isDone)
		{
			processing.gameObject.SetActive(false);
			if (imageRequest.error == null)
			{
				cache[imageRequest.url] = imageRequest.texture;
				WriteToFileCache(cache[imageRequest.url], imageRequest.url);
				UpdateImage(cache[imageRequest.url]);
			}
			imageRequest = null;
		}
	}
}
