/// <summary>
/// Building data whose only content is passing TAVERN_ID to BuildingData.
/// </summary>
public class TavernData : BuildingData
{
	public TavernData() : base(TAVERN_ID)
	{}
}
