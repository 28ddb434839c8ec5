/*
 * Turns game events into analytics events: battles, tutorial steps, building upgrades, purchases,
 * prizes and hero changes. Each Report method builds a dictionary of fields and passes it, with an
 * event id, to TrackEvent, which forwards both to DevToDev.AnalyticsWrapper.LogEvent. Economy
 * events take their id from the name of an EconomyTransactionType member. Shared helpers build the
 * gold and gems fields, the shop fields and the prize string, so the same keys appear across
 * events.
 */
using System.Collections.Generic;

public class GameEventTracker
{
    /// <summary>
    /// When true, TrackEvent also logs each event id to the Unity console; since this is a const,
    /// changing it needs a rebuild.
    /// </summary>
    public const bool DEBUG = false;

    static int[] MATCHES_WON_TO_PLAYER_LEVEL = null;

    public GameEventTracker()
    {
    }

    /// <summary>
    /// Sends BattleStarted with only the common battle fields.
    /// </summary>
    public static void ReportBattleStarted(BattleData battle)
    {
        Dictionary<string, object> fields = new Dictionary<string, object>();
        AddCommonBattleFields(fields, battle);
        TrackEvent("BattleStarted", fields);
    }

    /// <summary>
    /// Sends BattleEnded with the gold and gems won, the common battle fields, the result's name,
    /// and the prize strings.
    /// </summary>
    public static void ReportBattleEnded(BattleData battle, int wonGold, int wonGems, PrizeData[] battlePrizes, PrizeData unlockedPrizeData)
    {
        Dictionary<string, object> fields = PriceFields(wonGold, wonGems);
        AddCommonBattleFields(fields, battle);
        fields["result"] = battle.result.result.ToString();
        fields["prizes"] = Describe(battlePrizes);
        // A null unlocked prize is passed on as a null array, which Describe turns into an empty
        // string.
        fields["unlockedPrize"] = Describe(unlockedPrizeData == null ? null : new PrizeData[] { unlockedPrizeData });
        TrackEvent("BattleEnded", fields);
    }

    private static void AddCommonBattleFields(Dictionary<string, object> fields, BattleData battle)
    {
        fields["battleId"] = battle.battleId;
        // GetType().Name gives the runtime type's name, so a subclass of BattleData reports its
        // own name rather than BattleData.
        fields["battleType"] = battle.GetType().Name;
        fields["enemy"] = battle.EnemyName;
    }

    public static void ReportTutorialStep(string tutorialType, string description, int step, bool finalStep)
    {
        TrackEvent("TutorialStep", new Dictionary<string, object> { { "tutorialType", tutorialType }, { "description", description }, { "step", step }, { "finalStep", finalStep } });
    }

    public static void ReportBuildingUpgradeStart(BuildingData building)
    {
        // The cost reported is the price of NextLevelEntry, sent next to the building's current
        // Level.
        PriceData cost = building.NextLevelEntry.UpgradeCostPrice;
        Dictionary<string, object> fields = PriceFields(cost.Gold, cost.Gems);
        fields["building"] = building.Id;
        fields["level"] = building.Level;
        TrackEvent(EconomyTransactionType.BuildingUpgradeStart.ToString(), fields);
    }

    public static void ReportBuildingUpgradeEnd(BuildingData building)
    {
        TrackEvent(EconomyTransactionType.BuildingUpgradeEnd.ToString(), new Dictionary<string, object> { { "building", building.Id }, { "level", building.Level } });
    }

    public static void ReportBuildingUpgradeSpeedup(BuildingData building, int costGems)
    {
        // A speed-up is paid in gems only here, so gold is reported as zero.
        Dictionary<string, object> fields = PriceFields(0, costGems);
        fields["building"] = building.Id;
        fields["level"] = building.Level;
        TrackEvent(EconomyTransactionType.BuildingUpgradeEndSpeedUp.ToString(), fields);
    }

    public static void ReportShopBought(ShopEntry shopEntry, int serverTime, PrizeData[] prizes, string contextOfOffer)
    {
        // IAP entries go out as ShopBoughtIAP and the rest as ShopBought, both with the same shop
        // fields.
        TrackEvent((shopEntry.IsIAP ? EconomyTransactionType.ShopBoughtIAP : EconomyTransactionType.ShopBought).ToString(), ShopFields(shopEntry, serverTime, prizes, contextOfOffer));
    }

    public static void ReportGuildShopBought(ShopEntry shopEntry, int serverTime, PrizeData[] prizes, string contextOfOffer)
    {
        TrackEvent(EconomyTransactionType.GuildShopBought.ToString(), ShopFields(shopEntry, serverTime, prizes, contextOfOffer));
    }

    public static void ReportResourcesBought(KeyValueCollection resources, PriceData price)
    {
        Dictionary<string, object> fields = PriceFields(price.Gold, price.Gems);
        // Each resource's key and value become top-level fields; a key of "gold" or "gems"
        // replaces the price value set above.
        foreach (KeyValuePair<string, string> resource in resources)
        {
            fields[resource.Key] = resource.Value;
        }
        TrackEvent(EconomyTransactionType.ResourcesBought.ToString(), fields);
    }

    public static void ReportBattleWonPrizes(PrizeData[] prizes, EconomyTransactionType economyTransactionType, PriceData wonPrice)
    {
        // The event id is whichever transaction type the caller passes, such as
        // PvPBattleWonPrizes, so this one method serves every battle prize event.
        Dictionary<string, object> fields = PriceFields(wonPrice.Gold, wonPrice.Gems);
        fields["prizes"] = Describe(prizes);
        TrackEvent(economyTransactionType.ToString(), fields);
    }

    public static void ReportVaultRoll(PriceData cost)
    {
        TrackEvent(EconomyTransactionType.VaultRoll.ToString(), PriceFields(cost.Gold, cost.Gems));
    }

    public static void ReportVaultWonPrize(PrizeData prize)
    {
        // A single prize is wrapped in a one-element array so Describe can format it.
        TrackEvent(EconomyTransactionType.VaultWonPrize.ToString(), new Dictionary<string, object> { { "prizes", Describe(new PrizeData[] { prize }) } });
    }

    public static void ReportStartTrainingHero(int costGold)
    {
        // Training is paid in gold here, so gems are reported as zero.
        TrackEvent(EconomyTransactionType.TrainingHeroStart.ToString(), PriceFields(costGold, 0));
    }

    public static void ReportEndTrainingHero()
    {
        // Sends the event id alone, with an empty field set.
        TrackEvent(EconomyTransactionType.TrainingHeroEnd.ToString(), new Dictionary<string, object>());
    }

    public static void ReportRefreshTrainingHero(int costGems)
    {
        TrackEvent(EconomyTransactionType.TrainingHeroRefresh.ToString(), PriceFields(0, costGems));
    }

    public static void ReportMinesCollected(int goldCollected)
    {
        // Collected gold goes in the same gold field that costs use, with gems as zero.
        TrackEvent(EconomyTransactionType.MinesCollected.ToString(), PriceFields(goldCollected, 0));
    }

    public static void ReportAchievementPrize(PrizeData prize)
    {
        TrackEvent(EconomyTransactionType.AchievementReward.ToString(), new Dictionary<string, object> { { "prizes", Describe(new PrizeData[] { prize }) } });
    }

    public static void ReportHeroesSacrificed(PriceData cost, HeroData heroToEvolve, HeroData[] heroesToSacrifice)
    {
        Dictionary<string, object> fields = PriceFields(cost.Gold, cost.Gems);
        fields["hero"] = heroToEvolve.AvatarId;
        // Only the number of sacrificed heroes is sent, not their ids.
        fields["sacrificed"] = heroesToSacrifice.Length;
        TrackEvent(EconomyTransactionType.HeroesSacrificed.ToString(), fields);
    }

    public static void ReportHeroHired(HeroData hero, PriceData cost)
    {
        Dictionary<string, object> fields = PriceFields(cost.Gold, cost.Gems);
        fields["hero"] = hero.AvatarId;
        // Quality is sent as its ToString text.
        fields["quality"] = hero.Quality.ToString();
        TrackEvent(EconomyTransactionType.HeroHired.ToString(), fields);
    }

    public static void ReportFindOpponentCost(PriceData cost)
    {
        TrackEvent(EconomyTransactionType.MatchMakingCost.ToString(), PriceFields(cost.Gold, cost.Gems));
    }

    /// <summary>
    /// Every Report method ends here; the console log depends on DEBUG, but the analytics call
    /// always runs.
    /// </summary>
    private static void TrackEvent(string id, Dictionary<string, object> fields)
    {
        if (DEBUG)
        {
            UnityEngine.Debug.Log("GameEventTracker: " + id);
        }
        DevToDev.AnalyticsWrapper.LogEvent(id, fields);
    }

    private static Dictionary<string, object> PriceFields(int gold, int gems)
    {
        return new Dictionary<string, object> { { "gold", gold }, { "gems", gems } };
    }

    private static Dictionary<string, object> ShopFields(ShopEntry shopEntry, int serverTime, PrizeData[] prizes, string contextOfOffer)
    {
        // serverTime and the offer context are passed through unchanged.
        return new Dictionary<string, object> { { "shopEntry", shopEntry.Id }, { "serverTime", serverTime }, { "prizes", Describe(prizes) }, { "context", contextOfOffer } };
    }

    /// <summary>
    /// "type:id:amount" for each prize, comma separated.
    /// </summary>
    private static string Describe(PrizeData[] prizes)
    {
        // Null or empty input gives an empty string. For example, PrizeType A, PrizeId x, Amount 5
        // followed by B, y, 1 gives A:x:5,B:y:1.
        return prizes == null ? "" : string.Join(",", System.Array.ConvertAll(prizes, prize => prize.PrizeType + ":" + prize.PrizeId + ":" + prize.Amount));
    }
}
