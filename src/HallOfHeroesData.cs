public class HallOfHeroesData : BuildingData
{
}
