public class HeroesGuildData : BuildingData
{
}
