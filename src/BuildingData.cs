/*
 * Base state of a building: its id, level and upgrade end time. An upgrade runs from StartUpgrade,
 * which sets the end to the server time plus the next level's upgrade time, until EndUpgrade
 * raises the level and zeroes the end time. A zero end time means no upgrade is running. Level
 * rows are looked up by the id and the level joined with an underscore.
 */
using System.Xml.XPath;
using UnityEngine;
using System.Collections;

public class BuildingData
{
    public const string TREASURY_ID = "treasury";
    public const string ALTAR_ID = "altar";
    public const string HEROES_GUILD_ID = "heroesguild";
    public const string MINES_ID = "mines";
    public const string ARMORY_ID = "armory";
    public const string SAGE_TOWER_ID = "sagetower";
    public const string BARRACKS_ID = "barracks";
    public const string HALL_OF_HEROES_ID = "hallofheroes";
    public const string TAVERN_ID = "tavern";
    public const string TRAINING_GROUNDS_ID = "traininggrounds";

	protected string id;
	protected int level;
	protected int upEndTime;

	public BuildingData(string id = "")
	{
		this.id = id;
	}

	public string Id
	{
		get { return id; }
	}

	public int Level
	{
		get { return level; }
	}

	/// <summary>
	/// The level row of the building's level, and of the level an upgrade leads to (null past the
	/// last one).
	/// </summary>
	public BuildingLevelEntry LevelEntry
	{
		// The key joins id and level: a building with id mines at level 3 reads the row mines_3.
		get { return BuildingLevelMasterList.Instance.GetEntry(id + "_" + level); }
	}

	public BuildingLevelEntry NextLevelEntry
	{
		get { return BuildingLevelMasterList.Instance.GetEntry(id + "_" + (level + 1)); }
	}

	public bool IsUpgrading
	{
		// Only a positive end time counts. CancelUpgrade and EndUpgrade both set it back to 0.
		get { return upEndTime > 0; }
	}

	public int UpEndTime
	{
		get { return upEndTime; }
	}

    public void SetBuildingDataToJson(Hashtable ht) 
    {
    }
	
	public virtual void CollectFromServer(int serverTime)
	{}
	
	public void StartUpgrade(int serverTime)
	{
		// Call only below the last level, where NextLevelEntry has a row to read the upgrade time
		// from.
		upEndTime = serverTime + NextLevelEntry.UpgradeTime;
	}
	
	public void CheatAddTime(int time)
	{
		// A negative time shortens a running upgrade; the offline backend's cheat passes -60.
		upEndTime += time;
	}
	
	public void EndUpgrade()
	{
		level++;
		upEndTime = 0;
	}
	
	public void CancelUpgrade()
	{
		upEndTime = 0;
	}
	
	public void SetLevel(int level)
	{
		this.level = level;
	}
	
}
