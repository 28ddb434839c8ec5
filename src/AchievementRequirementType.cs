/// <summary>
/// Requirement kinds for achievements, numbered in blocks of one hundred per group. Each block
/// starts at its stated base and the members after it count up from there; for example, BattlesWon
/// is 301.
/// </summary>
public enum AchievementRequirementType
{
    None,
    BuildingLevel = 100,
    HeroesCount = 200,
    HeroLevel,
    DeployHeroesTagOnly,
    BattlesCount = 300,
    BattlesWon,
    BattlesLost,
    SinglePlayerBattlesCount = 400,
    SinglePlayerBattlesWon,
    SinglePlayerBattlesLost,
    SinglePlayerBattlesMasteredCount,
    SinglePlayerBattleMasteredCount,
    MultiplayerBattlesCount = 500,
    MultiplayerBattlesWon,
    MultiplayerBattlesLost,
    QuestArenaBattlesCount = 600,
    QuestArenaBattlesWon,
    QuestArenaBattlesLost,
    HonorPoints = 700,
    HeroesSacrificedCount = 800,
    HeroesHiredCount = 900,
    PotionsUsedCount = 1000,
}
