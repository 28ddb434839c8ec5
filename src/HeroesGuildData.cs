/// <summary>
/// Building data whose only content is passing HEROES_GUILD_ID to BuildingData.
/// </summary>
public class HeroesGuildData : BuildingData
{
	public HeroesGuildData() : base(HEROES_GUILD_ID)
	{}
}
