/// <summary>
/// Building data for the armory; passes ARMORY_ID to the BuildingData constructor.
/// </summary>
public class ArmoryData : BuildingData
{
	public ArmoryData() : base(ARMORY_ID)
	{}
}
