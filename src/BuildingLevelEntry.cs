/*
 * One building at one level: upgrade price, resource and building requirements, upgrade time, and
 * per-level stats such as capacity, production and limits, plus three per-slot int arrays.
 */
using System;
using System.Text;

[Serializable]
public class BuildingLevelEntry : MasterListEntry
{
	public string BuildingId;
	public BuildingEntry Building;
	public int Level;
	public int ViewLevel;
	public PriceData UpgradeCostPrice;
	public KeyValueCollection UpgradeCostResources;
	public KeyValueCollection UpgradeRequirementBuildings;
	public int UpgradeTime;
	public int Capacity;
	public int ProductionPerHour;
	public int RaidProtection;
	public int MaxHeroStartingLevel;
	public int MaxBoostLevel;
	public int MaxGearLevel;
	public int SelectOpponentCost;
	public int XpPerHour;
	public int[] GoldPerSlot;
	public int[] TimePerSlot;
	public int[] RefreshGemsPerSlot;
	/// <summary>
	/// Static, so one StringBuilder is shared by every instance; with no initializer it is null
	/// until assigned.
	/// </summary>
	private static StringBuilder sb;
}
