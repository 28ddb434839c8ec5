/*
 * Transmutation prize for one Tier: prize type and a minimum and maximum level.
 */
using System;

[Serializable]
public class TransmutationPrizeEntry : MasterListEntry
{
	public int Tier;
	public int PrizeType;
	public int PrizeMinLevel;
	public int PrizeMaxLevel;
}
