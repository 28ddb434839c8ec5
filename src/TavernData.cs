public class TavernData : BuildingData
{
}
