/*
 * Compact update for a war, its members and their attacks; GuildWarData and its members copy these
 * short fields into their own.
 */
using UnityEngine;

public class GuildWarUpdateData
{
	public GuildWarUpdateMemberData[] mu;
	public GuildWarState st;
	public int se;
	public GuildWarResultData re;
	public int lu;
}

public class GuildWarUpdateMemberData
{
	public string pi;
	public string de;
	public GuildWarUpdateAttackData[] ad;
}

public class GuildWarUpdateAttackData
{
	public string oi;
	public BattleResultDataType re;
}
