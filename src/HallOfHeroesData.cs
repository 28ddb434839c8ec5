/// <summary>
/// Building data whose only content is passing HALL_OF_HEROES_ID to BuildingData.
/// </summary>
public class HallOfHeroesData : BuildingData
{
	public HallOfHeroesData() : base(HALL_OF_HEROES_ID)
	{}
}
