using System.Collections.Generic;

/// <summary>
/// Static helpers that turn game events into analytics events.
/// </summary>
public class GameEventTracker
{
    /// <summary>
    /// A const, so code guarded by it is left out of the build when false.
    /// </summary>
    public const bool DEBUG = false;

    /// <summary>
    /// Lookup from matches won to player level; null until filled.
    /// </summary>
    static int[] MATCHES_WON_TO_PLAYER_LEVEL = null;

    public GameEventTracker()
    {
    }

    public static void ReportBattleStarted(BattleData battle)
    {
    }

    /// <summary>
    /// Reports the result of a battle together with the gold, gems and prizes won.
    /// </summary>
    public static void ReportBattleEnded(BattleData battle, int wonGold, int wonGems, PrizeData[] battlePrizes, PrizeData unlockedPrizeData)
    {
    }

    /// <summary>
    /// Shared battle fields so that start and end events carry the same keys.
    /// </summary>
    private static void AddCommonBattleFields(Dictionary<string, object> fields, BattleData battle)
    {
    }

    public static void ReportTutorialStep(string tutorialType, string description, int step, bool finalStep)
    {
    }

    public static void ReportBuildingUpgradeStart(BuildingData building)
    {
    }

    public static void ReportBuildingUpgradeEnd(BuildingData building)
    {
    }

    public static void ReportBuildingUpgradeSpeedup(BuildingData building, int costGems)
    {
    }

    /// <summary>
    /// The server time and offer context go with the purchase so it can be placed in time and in
    /// the screen it came from.
    /// </summary>
    public static void ReportShopBought(ShopEntry shopEntry, int serverTime, PrizeData[] prizes, string contextOfOffer)
    {
    }

    public static void ReportGuildShopBought(ShopEntry shopEntry, int serverTime, PrizeData[] prizes, string contextOfOffer)
    {
    }

    public static void ReportResourcesBought(KeyValueCollection resources, PriceData price)
    {
    }

    /// <summary>
    /// The transaction type sorts the prizes by mode, such as PvP, PvE, quest or guild.
    /// </summary>
    public static void ReportBattleWonPrizes(PrizeData[] prizes, EconomyTransactionType economyTransacionType, PriceData wonPrice)
    {
    }

    public static void ReportVaultRoll(PriceData cost)
    {
    }

    public static void ReportVaultWonPrize(PrizeData prize)
    {
    }

    public static void ReportStartTrainingHero(int costGold)
    {
    }

    public static void ReportEndTrainingHero()
    {
    }

    public static void ReportRefreshTrainingHero(int costGems)
    {
    }

    public static void ReportMinesCollected(int goldCollected)
    {
    }

    public static void ReportAchievementPrize(PrizeData prize)
    {
    }

    public static void ReportHeroesSacrificed(PriceData cost, HeroData heroToEvolve, HeroData[] heroesToSacrifice)
    {
    }

    public static void ReportHeroHired(HeroData hero, PriceData cost)
    {
    }

    public static void ReportFindOpponentCost(PriceData cost)
    {
    }

    /// <summary>
    /// Single place where an event id and its fields are sent.
    /// </summary>
    private static void TrackEvent(string id, Dictionary<string, object> fields)
    {
    }
}
