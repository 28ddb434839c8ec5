/// <summary>
/// Building data for the barracks; passes BARRACKS_ID to the BuildingData constructor.
/// </summary>
public class BarracksData : BuildingData
{
	public BarracksData() : base(BARRACKS_ID)
	{}
}
