using UnityEngine;
using System.Collections.Generic;
using System.Xml.XPath;

/// <summary>
/// One field per building. The dummy server looks single buildings up by id through
/// GetBuildingData, and reaches Mines and TrainingGrounds directly.
/// </summary>
public class BuildingsData 
{
	private string playerId;

    public TreasuryData Treasury;
	public AltarData Altar;
    public HeroesGuildData HeroesGuild;
    public MinesData Mines;
	public ArmoryData Armory;
	public SageTowerData SageTower;
	public BarracksData Barracks;
	public HallOfHeroesData HallOfHeroes;
    public TavernData Tavern;
	public TrainingGroundsData TrainingGrounds;

    private BuildingData[] allBuildings;
    private SessionVariable<List<BuildingData>> oldAvailableBuildingsUpgrades;
 
    public BuildingsData()
    {}

	/// <summary>
	/// May be null; the dummy server checks it before looking up the player.
	/// </summary>
	public string PlayerId
	{
		get
		{ return playerId; }
		set
		{}
	}
}
