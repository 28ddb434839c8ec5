using UnityEngine;

public class TrainingGroundsData : BuildingData
{
	/// <summary>
	/// The dummy server calls this with the slot and Refresh flag from CmdHeroTrainingComplete.
	/// </summary>
	public void EndTrainingHero(int slot, bool refresh, int serverTime) 
	{
	}
}
