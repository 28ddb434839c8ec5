/// <summary>
/// Building data for the altar; passes ALTAR_ID to the BuildingData constructor.
/// </summary>
public class AltarData : BuildingData
{
	public AltarData() : base(ALTAR_ID)
	{}
}
