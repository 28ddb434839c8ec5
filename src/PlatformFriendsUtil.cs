using System;
using System.Collections.Generic;

/// <summary>
/// Friend ids from the player's platform account. This build has no platform account: the players
/// the offline backend keeps are the friends.
/// </summary>
public class PlatformFriendsUtil
{
	public static readonly PlatformFriendsUtil Instance = new PlatformFriendsUtil();

	public void GetFriendIds(Action<List<string>> onFriendIds)
	{
		onFriendIds(DataCache.GetPlayers().ConvertAll(player => player.PlayerId));
	}
}
