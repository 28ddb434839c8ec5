using UnityEngine;
using System.Collections.Generic;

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
	
	public PlayerAvatarRequest(int id, PlayerAvatarRequest.OnAvatarImageLoaded onAvatarImageLoadedCallback)
	{
	}
	
	public void UpdateRequest()
	{
	}
}
