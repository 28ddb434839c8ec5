/*
 * One attack in a guild war, holding the opponent's id and the result; it can be built directly or
 * from the compact update form.
 */
using System.Xml.XPath;
using UnityEngine;

public class GuildWarAttackData
{
	public string OpponentPlayerId;
	public BattleResultDataType Result;

	public GuildWarAttackData()
	{}
	
	public GuildWarAttackData(string opponentPlayerId, BattleResultDataType result)
	{
		OpponentPlayerId = opponentPlayerId;
		Result = result;
	}

	public GuildWarAttackData(GuildWarUpdateAttackData updateData) : this(updateData.oi, updateData.re)
	{}
}
