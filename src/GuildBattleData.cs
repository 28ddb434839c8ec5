/*
 * A battle against a guild's squad, whose name serves as the enemy name, with a map id and a
 * number.
 */
using System.Xml.XPath;
using UnityEngine;

public class GuildBattleData : BattleData
{
	public SquadData enemySquadData;
	public string mapId;
	public int masterListUniqueIdentifier;
	public override string EnemyName { get { return enemySquadData.Name; } }
	public override SquadData EnemySquadData { get { return enemySquadData; } }
}
