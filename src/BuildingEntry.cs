/*
 * Base record of a building type: its text fields and MaxLevel.
 */
using System;

[Serializable]
public class BuildingEntry : MasterListEntry
{
	public string Name;
	public string Description;
	public string UpgradeDescription;
	public int MaxLevel;
}
