public class AltarData : BuildingData
{
}
