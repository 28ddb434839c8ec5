/*
 * One complete time per training slot, in slot order. StartTrainingHero overwrites a slot that
 * exists or appends a new one; EndTrainingHero sets a slot's time to 0. The slot count only ever
 * grows.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrainingGroundsData : BuildingData
{
	private List<int> completeTimes = new List<int>();

	public TrainingGroundsData() : base(TRAINING_GROUNDS_ID)
	{}

	public void EndTrainingHero(int slot, bool refresh, int serverTime)
	{
		completeTimes[slot] = 0;
	}

	public int GetHeroesInTrainingCount()
	{
		return completeTimes.Count;
	}

	public int GetCompleteTime(int slot)
	{
		return completeTimes[slot];
	}

	public void StartTrainingHero(int slot, int completeTime)
	{
		// A slot past the end is appended at the next index, not at the one given: with two slots,
		// slot 5 becomes slot 2.
		if (slot < completeTimes.Count)
			completeTimes[slot] = completeTime;
		else
			completeTimes.Add(completeTime);
	}
}
