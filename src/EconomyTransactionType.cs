/// <summary>
/// Economy transactions. GameEventTracker sends a member's name, from ToString, as the analytics
/// event id, so renaming a member changes the id that gets reported.
/// </summary>
public enum EconomyTransactionType
{
    BuildingUpgradeStart,
    BuildingUpgradeEnd,
    BuildingUpgradeEndSpeedUp,
    ShopBought,
    ShopBoughtIAP,
    ResourcesBought,
    PvPBattleWonPrizes,
    PvPBattleWonRankingPrizes,
    PvEBattleWonPrizes,
    PvEBattleWonMasteredPrizes,
    QuestBattleWonPrizes,
    QuestBattleWonTierPrizes,
    GuildBattleWonPrizes,
    TrainingHeroStart,
    TrainingHeroEnd,
    TrainingHeroRefresh,
    VaultRoll,
    VaultWonPrize,
    GuildShopBought,
    MinesCollected,
    AchievementReward,
    HeroesSacrificed,
    HeroHired,
    MatchMakingCost,
};
