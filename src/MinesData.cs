using System.Xml.XPath;
using UnityEngine;

public class MinesData : BuildingData 
{
	public int MINES_PERCENTAGE_TO_COLLECT;
	
	public int lastCoins;					// Last number of coins collected.
	public int lastCoinsTime;				// Time of that collect.
	public int coinsProductionPerHour;		// per hour, so we do some logic to calculate the amount of coins to produce.
	public int coinsCapacity;				// Maximum number if coints stored.
	
	public MinesData() : base(MINES_ID)
	{}

	/// <summary>
	/// The gold produced since the last collect, up to the capacity.
	/// </summary>
	public int GetCoins(int serverTime)
	{
		return System.Math.Min((serverTime - lastCoinsTime) * coinsProductionPerHour / 3600, coinsCapacity);
	}

	public void SetFullPercent(int serverTime, int percent)
	{
		lastCoinsTime = serverTime - coinsCapacity * percent / 100 * 3600 / coinsProductionPerHour;
	}
	
	/// <summary>
	/// The dummy server reads lastCoins right after this call to report gold collected, then calls
	/// Collect for the player.
	/// </summary>
	public override void CollectFromServer(int serverTime)
	{
		lastCoins = GetCoins(serverTime);
	}
	
	public void Collect(int collectTime, PlayerData playerData)
	{
		playerData.Gold = System.Math.Min(playerData.Gold + lastCoins, playerData.GoldCapacity);
		lastCoinsTime = collectTime;
	}
}
