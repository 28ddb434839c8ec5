/// <summary>
/// Quest requirement kinds on heroes' level, count, ids and tags, with None at 0.
/// </summary>
public enum QuestRequirementType
{
	None,
	HeroesLevel,
	HeroesCount,
	HeoresIds,
	HeroesTags,
}
