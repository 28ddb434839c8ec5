/*
 * One player's side of a guild war: squad, honor, who defeated it, its attack results, and a
 * constant limit of three attacks.
 */
using System.Xml.XPath;
using UnityEngine;
using System.Collections.Generic;

public class GuildWarMemberData 
{
	public const int MAX_ATTACKS = 3;

	public string PlayerId;
	public string Name;
	public int HonorPoints;
	public SquadData Squad;
	public string DefeatedByPlayerId;
	public List<GuildWarAttackData> BattleResults;

	public int UnderAttackUntilTime;
	
	public void UpdateFromData(GuildWarUpdateMemberData updateData)
	{
		DefeatedByPlayerId = updateData.de;
		// The attack list is rebuilt from the update, replacing the old one; squad, honor and
		// UnderAttackUntilTime keep their values.
		BattleResults = new List<GuildWarAttackData>(System.Array.ConvertAll(updateData.ad, attack => new GuildWarAttackData(attack)));
	}
}
