/*
 * Campaign record: name, description, a tutorial flag, an IntVector3 position, a Requirement
 * string, an epilogue and an IslandIndex.
 */
using DeterministicSimulation;
using System;

[Serializable]
public class CampaignEntry : MasterListEntry
{
	public string Name;
	public string Description;
	public bool TutorialOnly;
	public IntVector3 Position;
	public string Requirement;
	public string Epilogue;
	public int IslandIndex;
}
