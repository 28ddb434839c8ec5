/*
 * Compact guild update; GuildData.UpdateFromData copies its short fields one by one into mode, war
 * counts, currency, upgrades and member and request lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildUpdateData 
{
	public GuildMode mo;
	public int ww;
	public int wl;
	public int cu;
	public int uf;
	public string aw;
	public int lu;
	public List<string> bu;
	public List<GuildMemberData> me;
	public List<PendingJoinGuildRequestData> pj;
	public List<PendingInviteGuildRequestData> pi;
}
