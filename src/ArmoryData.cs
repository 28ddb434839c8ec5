public class ArmoryData : BuildingData
{
}
