/*
 * World map node record: a node type string, unlock and tutorial flags, a single-player
 * requirement with a battle count, position, island, EndTime and a prize.
 */
using DeterministicSimulation;
using System;
using System.Runtime.CompilerServices;

[Serializable]
public class MapNodeEntry : MasterListEntry
{
	public string MapNodeType;
	public bool ForceUnlock;
	public bool TutorialOnly;
	public string SinglePlayerRequirement;
	public int SinglePlayerBattlesPlayed;
	public IntVector3 Position;
	public int IslandIndex;
	public int EndTime;
	/// <summary>
	/// Only this class or a subclass can set the prize, unlike the public fields above.
	/// </summary>
	public ServerPrizeData ServerPrize
	{
		get;
		protected set;
	}
}
