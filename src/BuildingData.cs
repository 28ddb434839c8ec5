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

    public void SetBuildingDataToJson(Hashtable ht) 
    {
    }
	
	/// <summary>
	/// Virtual so that MinesData can override collection.
	/// </summary>
	public virtual void CollectFromServer(int serverTime)
	{}
	
	/// <summary>
	/// The dummy server drives the upgrade lifecycle: StartUpgrade at a server time, CheatAddTime,
	/// then EndUpgrade or CancelUpgrade. Donations also start through StartUpgrade.
	/// </summary>
	public void StartUpgrade(int serverTime)
	{
	}
	
	public void CheatAddTime(int time)
	{
	}
	
	public void EndUpgrade()
	{
	}
	
	public void CancelUpgrade()
	{
	}
	
	public void SetLevel(int level)
	{
		this.level = level;
	}
	
}
