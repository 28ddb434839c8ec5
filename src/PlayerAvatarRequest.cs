using UnityEngine;
using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// Loads a player's avatar texture; it keeps both a JSON request and an image request.
/// </summary>
public class PlayerAvatarRequest
{
	public delegate void OnAvatarImageLoaded(Texture2D t);
	
	private WWW jsonRequest;
	private WWW imageRequest;
	private PlayerAvatarRequest.OnAvatarImageLoaded onAvatarImageLoaded;
	private float requestTime;
	/// <summary>
	/// Stored as a string, although the constructor takes an int id.
	/// </summary>
	private string id;
	
	/// <summary>
	/// Static, so one texture cache is shared across every request instance.
	/// </summary>
	private static Dictionary<string, Texture2D> cache = null;

	/// <summary>
	/// The address of a player's picture info, {0} standing for the id: a JSON object whose "avatar_url"
	/// is the image's address. The setting PLAYER_AVATAR_ADDRESS points it at this machine.
	/// </summary>
	public static string infoAddress = System.Environment.GetEnvironmentVariable("PLAYER_AVATAR_ADDRESS") ?? "";
	
	public PlayerAvatarRequest(int id, PlayerAvatarRequest.OnAvatarImageLoaded onAvatarImageLoadedCallback)
	{
		this.id = id.ToString();
		onAvatarImageLoaded = onAvatarImageLoadedCallback;
		if (cache == null)
		{
			cache = new Dictionary<string, Texture2D>();
		}
		if (!cache.ContainsKey(this.id))
		{
			jsonRequest = new WWW(string.Format(infoAddress, this.id));
		}
	}
	
	/// <summary>
	/// Polled until the picture, cached or fetched, has gone to the callback; a failed request gives none.
	/// </summary>
	public void UpdateRequest()
	{
		Texture2D texture;
		if (onAvatarImageLoaded != null && cache.TryGetValue(id, out texture))
		{
			onAvatarImageLoaded(texture);
			onAvatarImageLoaded = null;
		}
		else if (jsonRequest != null && jsonRequest.isDone)
		{
			if (jsonRequest.error == null)
			{
				imageRequest = new WWW(JsonDocument.Parse(jsonRequest.text).RootElement.GetProperty("avatar_url").GetString());
			}
			jsonRequest = null;
		}
		else if (imageRequest != null && imageRequest.isDone)
		{
			if (imageRequest.error == null)
			{
				cache[id] = imageRequest.texture;
			}
			imageRequest = null;
		}
	}
}
