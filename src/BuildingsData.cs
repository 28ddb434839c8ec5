/*
 * Holds the player's ten buildings, each in a typed field and in an array, in a fixed order set by
 * the constructor. Fields and array refer to the same objects, so a change made through either
 * shows in both. CreateFirstTime and GetBuildingData walk the array.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.XPath;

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
    {
        Treasury = new TreasuryData();
        Altar = new AltarData();
        HeroesGuild = new HeroesGuildData();
        Mines = new MinesData();
        Armory = new ArmoryData();
        SageTower = new SageTowerData();
        Barracks = new BarracksData();
        HallOfHeroes = new HallOfHeroesData();
        Tavern = new TavernData();
        TrainingGrounds = new TrainingGroundsData();
        // This order is the order AllBuildings yields and GetBuildingData searches.
        allBuildings = new BuildingData[] { Treasury, Altar, HeroesGuild, Mines, Armory, SageTower, Barracks, HallOfHeroes, Tavern, TrainingGrounds };
    }

    public static BuildingsData CreateFirstTime()
    {
        BuildingsData buildingsData = new BuildingsData();
        // A new player's buildings start at level 1; the constructor leaves them at the int
        // default 0.
        foreach (BuildingData building in buildingsData.allBuildings)
            building.SetLevel(1);
        return buildingsData;
    }

    public BuildingData[] AllBuildings
    {
        get { return allBuildings; }
    }

    public BuildingData GetBuildingData(string id)
    {
        // Linear search over the array. The first building with a matching id wins, and an id that
        // matches none gives null.
        foreach (BuildingData building in allBuildings)
        {
            if (building.Id == id)
                return building;
        }
        return null;
    }

	public string PlayerId
	{
		get
		{ return playerId; }
		set
		{ playerId = value; }
	}
}
