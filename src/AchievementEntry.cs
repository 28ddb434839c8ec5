/*
 * Achievement record from the master list: a requirement given as type, id and amount, and a prize
 * given as type, id, amount, level and quality ranges plus a ServerPrize.
 */
using System;

[Serializable]
public class AchievementEntry : MasterListEntry
{
	public string AchievementId;
	public int Iteration;
	public string Name;
	public string Description;
	public string Icon;
	public AchievementRequirementType RequirementType;
	public string RequirementId;
	public int RequirementAmount;
	public int PrizeType;
	public string PrizeId;
	public int PrizeAmount;
	public int PrizeMinLevel;
	public int PrizeMaxLevel;
	public int PrizeMinQuality;
	public int PrizeMaxQuality;
	public ServerPrizeData ServerPrize;
}
