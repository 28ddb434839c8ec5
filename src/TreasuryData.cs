public class TreasuryData : BuildingData
{
}
