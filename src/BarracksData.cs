public class BarracksData : BuildingData
{
}
