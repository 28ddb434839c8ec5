/// <summary>
/// Building data whose only content is passing TREASURY_ID to BuildingData.
/// </summary>
public class TreasuryData : BuildingData
{
	public TreasuryData() : base(TREASURY_ID)
	{}
}
