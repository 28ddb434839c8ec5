/*
 * A war between two guilds: its state and state end time, both member lists, the result and the
 * last update time. The two guilds are told apart only by which id field holds them, so the
 * opponent and member lookups both compare an id with Guild1Id.
 */
using System.Collections.Generic;
using System.Xml.XPath;
using UnityEngine;

public class GuildWarData
{
	public const int PREPARATION_TIME = 3600;
	public const int WAR_TIME = 24 * 3600;
	public const int WON_CURRENCY = 100;
	public const string MAP_ID = "map01";

	public string Id;
	public string Guild1Id;
	public string Guild2Id;
	public int CreationTime;
	public GuildWarState State;
	public int StateEndTime;
	public List<GuildWarMemberData> Guild1Members;
	public List<GuildWarMemberData> Guild2Members;
	public GuildWarResultData Result;
	public int LastUpdateTime;

	public void UpdateFromData(GuildWarUpdateData updateData)
	{
		foreach (GuildWarUpdateMemberData memberData in updateData.mu)
		{
			// A player is looked up in the first guild's list, then in the second's; an update for
			// an unknown player is skipped.
			GuildWarMemberData member = Guild1Members.Find(m => m.PlayerId == memberData.pi) ?? Guild2Members.Find(m => m.PlayerId == memberData.pi);
			if (member != null)
				member.UpdateFromData(memberData);
		}
		State = updateData.st;
		StateEndTime = updateData.se;
		Result = updateData.re;
		LastUpdateTime = updateData.lu;
	}

	public string OpponentGuildId(string guildId)
	{
		// Any id other than Guild1Id gives Guild1Id, even an id belonging to neither guild.
		return (Guild1Id == guildId) ? Guild2Id : Guild1Id;
	}

	/// <summary>
	/// The members of the guild guildId when own, else of its opponent.
	/// </summary>
	public List<GuildWarMemberData> Members(string guildId, bool own)
	{
		// Guild1Members is chosen when the id match equals own. Guild 2 asking for its opponent's
		// members (no match, own false) gets Guild1Members.
		return ((Guild1Id == guildId) == own) ? Guild1Members : Guild2Members;
	}
}
