/*
 * Holds one player's state (gold, gems, honor, energy, tutorial, inventory and progress records)
 * and applies game actions to it. Costs come off through RemoveGold, RemoveGems and RemovePrice.
 * Rewards go in through AddPrize or straight into gold and gems. Timed actions compare a
 * serverTime with end times kept in the buildings, squad and progress records. The constructor
 * makes no squad or buildings: they must be assigned through Squad and Buildings before methods
 * that read those fields run, while some methods take the squad to change as a parameter instead.
 */
using System.Collections.Generic;

public class PlayerData
{
    /// <summary>
    /// The PlayerId setter marks ids that start with this as guests and any other id as a full
    /// player.
    /// </summary>
    public const string GUEST_PLAYER_ID_PREFIX = "guest-";

    private string playerId;
    private string name;
    private PlayerType playerType;
    private int gold;
    private int gems;
    private int goldCapacity;

    private int honorPoints;
    private int multiplayerLossesVictimCount;

    private string activeTutorialId;
    private int activeTutorialStep;
    private List<string> finishedTutorialIds;
    
    private int selectOpponentCost;

    private InventoryData inventory;
    private SinglePlayerProgressData singlePlayerProgress;
    private FrozenHeroProgressData frozenHeroProgress;
    private AchievementsProgressData achievementsProgress;
    private MultiPlayerPrizeProgressData multiPlayerPrizesProgress;
    private StatsData stats;

    private int energySinglePlayer;
    private int energySinglePlayerTime;
    private int energyMultiplayer;
    private int energyMultiplayerTime;

    private string guildId;

    private QuestProgressData questProgress;
    private VaultProgressData vaultProgress;
    private BuildingsData buildingsData;
    private SquadData squadData;
    private int transmutationPoints;

    private PendingJoinGuildRequestData pendingJoinGuildRequest;

    public GuildData GuildData;

    public List<FriendData> Friends = new List<FriendData>();
    public int newFrozenSlotCost;
    public int TimeWhenFirstBuildingUpgraded;

    /// <summary>
    /// The store tokens already paid out, so each buys its entry once.
    /// </summary>
    private List<string> purchaseTokens = new List<string>();

    /// <summary>
    /// What each ShopEntryType gives.
    /// </summary>
    private static readonly PrizeType[] SHOP_PRIZE_TYPES = { PrizeType.Gems, PrizeType.Gold, PrizeType.Resource, PrizeType.Gear, PrizeType.Boost, PrizeType.Hero };

    /// <summary>
    /// A new player starts with the configured gold and gems and both energies full; the squad,
    /// buildings, guild and guild id stay null, and the energy times and gold capacity stay 0.
    /// </summary>
    public PlayerData()
    {
        gold = GameConstants.StartingGold;
        gems = GameConstants.StartingGems;
        energySinglePlayer = GameConstants.SinglePlayerMaxEnergy;
        energyMultiplayer = GameConstants.MultiplayerMaxEnergy;
        singlePlayerProgress = new SinglePlayerProgressData();
        inventory = new InventoryData();
        achievementsProgress = new AchievementsProgressData();
        stats = new StatsData();
        vaultProgress = new VaultProgressData();
        questProgress = new QuestProgressData();
        frozenHeroProgress = new FrozenHeroProgressData();
        multiPlayerPrizesProgress = new MultiPlayerPrizeProgressData();
        finishedTutorialIds = new List<string>();
    }


    
    public string PlayerId
    {
        get { return this.playerId; }
        // playerType is set nowhere else, so assigning the id decides whether the player is a
        // guest: an id beginning with the guest prefix gives Guest.
        set  
        {
            this.playerId = value;

            if (this.playerId.StartsWith(GUEST_PLAYER_ID_PREFIX) == true)
            {
                this.playerType = PlayerType.Guest;
            }
            else
            {
                this.playerType = PlayerType.Player;
            }
        }
    }

    public int Gold
    {
        get { return this.gold; }
        set { this.gold = value; }
    }

    /// <summary>
    /// Set from the treasury's level row; battle loot and quest tier gold stop at it, while other
    /// gold gains do not.
    /// </summary>
    public int GoldCapacity
    {
        get { return this.goldCapacity; }
        set { this.goldCapacity = value; }
    }

    public int Gems
    {
        get { return this.gems; }
        set { this.gems = value; }
    }

    public string Name
    {
        get { return this.name; }
        set { this.name = value; }
    }

    public int HonorPoints
    {
        get { return this.honorPoints; }
        set { this.honorPoints = value; }
    }

    public SinglePlayerProgressData SinglePlayerProgress
    {
        get { return this.singlePlayerProgress; }
    }

    public QuestProgressData QuestProgress
    {
        get { return this.questProgress; }
    }

    /// <summary>
    /// Set only from a building level row with a positive cost; it is 0 until then, which makes
    /// RemoveFindOpponentCost take nothing.
    /// </summary>
    public int SelectOpponentCost
    {
        get { return this.selectOpponentCost; }
    }

    /// <summary>
    /// The stored value, like MpEnergy; UpdateSinglePlayerEnergy must run first for recovered
    /// points to show.
    /// </summary>
    public int SpEnergy
    {
        get { return this.energySinglePlayer; }
    }

    public int MpEnergy
    {
        get { return this.energyMultiplayer; }
    }

    public int SpEnergyTime
    {
        get { return this.energySinglePlayerTime; }
    }

    public MultiPlayerPrizeProgressData MultiPlayerPrizesProgress
    {
        get { return this.multiPlayerPrizesProgress; }
    }

    public FrozenHeroProgressData FrozenHeroProgress
    {
        get { return this.frozenHeroProgress; }
    }

    public string ActiveTutorialId
    {
        get { return this.activeTutorialId; }
    }

    public int ActiveTutorialStep
    {
        get { return this.activeTutorialStep; }
    }

    public InventoryData Inventory
    {
        get { return this.inventory; }
    }

    public VaultProgressData VaultProgress
    {
        get { return this.vaultProgress; }
    }

    public int TransmutationPoints
    {
        get { return this.transmutationPoints; }
    }

    public SquadData Squad
    {
        get { return this.squadData; }
        set { this.squadData = value; }
    }

    public BuildingsData Buildings
    {
        get { return this.buildingsData; }
        set { this.buildingsData = value; }
    }

    /// <summary>
    /// A shallow copy: value fields such as gold, gems and energy are the clone's own, but
    /// inventory, squad, buildings, progress records and lists are shared with this player.
    /// </summary>
    public PlayerData Clone()
    {
        return (PlayerData)MemberwiseClone();
    }




    public void CreateGuild()
    {
        RemoveGold(GameConstants.CreateGuildCostGold);
    }

    public HeroData HireHero(PriceData price)
    {
        // The price comes off first; the new hero is a Quality1, level 1 hero of the avatar that
        // GetRandom picks from the master list's keys, added without the barracks check.
        RemovePrice(price);
        return AddNewHero(AvatarMasterList.Instance.GetKeys().GetRandom(), HeroQuality.Quality1, 1);
    }


    public void RollVault(PriceData price)
    {
        RemovePrice(price);
    }

    public void SacrificeHeroes(HeroData heroToEvolve, HeroData[] heroesToSacrifice)
    {
        // Gold is the per-hero altar cost times the count, e.g. 3 heroes at 200 give 600; the
        // evolving hero reads each sacrificed hero's quality before they are removed.
        RemoveGold(GameConstants.AltarHeroSacrificeCostGold * heroesToSacrifice.Length);
        heroToEvolve.Sacrifice(heroesToSacrifice);
        foreach (HeroData hero in heroesToSacrifice)
        {
            RemoveHero(hero);
        }
    }

    private void RemoveHero(HeroData hero)
    {
        // Takes the hero off the deploy list and the hero list; any training entry for it stays.
        squadData.RemoveDeployHero(hero);
        squadData.RemoveHero(hero);
    }

    /// <summary>
    /// A new hero takes the id after the highest one in the squad.
    /// </summary>
    private HeroData AddNewHero(string avatarId, HeroQuality quality, int level)
    {
        // e.g. ids 1, 4 and 2 give 5, and an empty squad gives 1; removing the top hero frees its
        // id for the next new hero. AddHero is told to skip the barracks check.
        int id = 0;
        foreach (HeroData hero in squadData.Heroes)
        {
            id = System.Math.Max(id, hero.Id);
        }
        HeroData newHero = new HeroData(id + 1);
        newHero.SetAvatarId(avatarId);
        newHero.SetQuality(quality);
        newHero.SetLevel(level);
        squadData.AddHero(newHero, false);
        return newHero;
    }

    /// <summary>
    /// The building, training and combination methods take serverTime so that end times follow the
    /// server clock.
    ///
    /// An upgrade starts while fewer than the simultaneous limit run, for the next level's price; it
    /// ends when its time is up, or at once for the gems its time left costs.
    /// </summary>
    public bool StartUpgradeBuilding(BuildingData building, int serverTime)
    {
        BuildingLevelEntry next = building.NextLevelEntry;
        int upgrading = System.Array.FindAll(buildingsData.AllBuildings, other => other.IsUpgrading).Length;
        // Refused when there is no next level row, while this building already upgrades, when the
        // limit of simultaneous upgrades is reached, or when gold or gems fall short of the next
        // level's price; e.g. with a limit of 1, any other running upgrade blocks this one.
        if (next == null || building.IsUpgrading || upgrading >= GameConstants.BuildingUpgradeMaxSimultaneous || gold < next.UpgradeCostPrice.Gold || gems < next.UpgradeCostPrice.Gems)
        {
            return false;
        }
        RemovePrice(next.UpgradeCostPrice);
        building.StartUpgrade(serverTime);
        return true;
    }

    public bool EndUpgradeBuilding(BuildingData building, SquadData squadData, int serverTime)
    {
        // Refused while not upgrading or before UpEndTime; the level's effects land on the squad
        // passed in, not on the squad field.
        if (!building.IsUpgrading || serverTime < building.UpEndTime)
        {
            return false;
        }
        building.EndUpgrade();
        OnBuildingLevelChanged(building, squadData, serverTime);
        return true;
    }

    /// <summary>
    /// Takes in what the building's level row gives: the treasury the gold capacity, the barracks and
    /// the hall of heroes the squad's capacities, the mines their production, and a find-opponent
    /// cost where the row has one.
    /// </summary>
    public void OnBuildingLevelChanged(BuildingData building, SquadData squadData, int serverTime)
    {
        // Only these four buildings change a capacity or production, the mines through the
        // buildings field and the squad ones through the parameter; any building's row can still
        // set the find-opponent cost below, and a row with 0 keeps the previous cost.
        BuildingLevelEntry entry = building.LevelEntry;
        switch (building.Id)
        {
            case BuildingData.TREASURY_ID:
                goldCapacity = entry.Capacity;
                break;
            case BuildingData.BARRACKS_ID:
                squadData.BarracksCapacity = entry.Capacity;
                break;
            case BuildingData.HALL_OF_HEROES_ID:
                squadData.SlotsCapacity = entry.Capacity;
                break;
            case BuildingData.MINES_ID:
                buildingsData.Mines.coinsCapacity = entry.Capacity;
                buildingsData.Mines.coinsProductionPerHour = entry.ProductionPerHour;
                break;
        }
        if (entry.SelectOpponentCost > 0)
        {
            selectOpponentCost = entry.SelectOpponentCost;
        }
    }

    public bool SpeedupUpgradeBuilding(BuildingData building, SquadData squadData, int serverTime)
    {
        // The cost is worked out from the time left before any check; time already past counts as
        // negative and buys the first step, so speeding up an upgrade past its end still costs
        // that step's gems.
        int cost = GetRushGemCost(building.UpEndTime - serverTime);
        if (!building.IsUpgrading || gems < cost)
        {
            return false;
        }
        RemoveGems(cost);
        building.EndUpgrade();
        OnBuildingLevelChanged(building, squadData, serverTime);
        return true;
    }

    /// <summary>
    /// The gems that end at once what has that many seconds left: RushGemCostArray holds
    /// "seconds:gems" steps, and the first step as long as that, or else the last one, gives them.
    /// </summary>
    public static int GetRushGemCost(int secondsLeft)
    {
        int cost = 0;
        foreach (KeyValuePair<string, string> step in GameConstants.RushGemCostArray)
        {
            // e.g. steps 60:1, 3600:10, 86400:50 give 10 for 1000 seconds left, 1 for 30, and 50
            // for 100000, as no step is that long; with no steps the cost is 0. The steps are read
            // in the order the collection yields them, so they must run from short to long.
            cost = int.Parse(step.Value);
            if (int.Parse(step.Key) >= secondsLeft)
            {
                break;
            }
        }
        return cost;
    }
    
    /// <summary>
    /// The two heroes leave the squad for the sage tower, which pays them back as the fused hero once
    /// the combination's time is up, or at once for the gems its time left costs.
    /// </summary>
    public void StartHeroCombination(AvatarCombinationEntry combination, HeroData hero1, HeroData hero2, int serverTime)
    {
        SageTowerData sageTower = buildingsData.SageTower;
        // StartCombination runs before the gold cost is read from the tower's
        // CombinationEndQuality.
        sageTower.StartCombination(serverTime, combination.Id, hero1, hero2);
        RemoveGold(SageTowerData.GetCombinationCostGold(sageTower.CombinationEndQuality));
        RemoveHero(hero1);
        RemoveHero(hero2);
    }

    public HeroData EndHeroCombination(int serverTime)
    {
        SageTowerData sageTower = buildingsData.SageTower;
        // Null while nothing combines or before its end time.
        if (!sageTower.IsCombining || serverTime < sageTower.CombinationEndTime)
        {
            return null;
        }
        // The hero is made before EndCombination, while the tower still holds the combination id
        // and end quality; it starts at level 1.
        HeroData hero = AddNewHero(AvatarCombinationMasterList.Instance.GetEntry(sageTower.CombinationId).ResultAvatarId, sageTower.CombinationEndQuality, 1);
        sageTower.EndCombination();
        return hero;
    }

    public HeroData SpeedupHeroCombination(int serverTime)
    {
        SageTowerData sageTower = buildingsData.SageTower;
        int cost = GetRushGemCost(sageTower.CombinationEndTime - serverTime);
        if (!sageTower.IsCombining || gems < cost)
        {
            return null;
        }
        RemoveGems(cost);
        // Ending at the combination's own end time makes the time check in EndHeroCombination
        // pass.
        return EndHeroCombination(sageTower.CombinationEndTime);
    }

    /// <summary>
    /// A training slot costs its gold and lasts its time; the hero gains the XP of the hours trained,
    /// all of them when the training is refreshed for the slot's gems.
    /// </summary>
    public void StartTrainingHero(HeroData hero, int slot, int serverTime)
    {
        BuildingLevelEntry entry = buildingsData.TrainingGrounds.LevelEntry;
        // The slot indexes the level row's per-slot time and gold, e.g. serverTime 1000 and a slot
        // time of 7200 end at 8200; the squad and the training grounds both record the slot and
        // end time.
        int endTime = serverTime + entry.TimePerSlot[slot];
        RemoveGold(entry.GoldPerSlot[slot]);
        squadData.AddTrainingHero(hero, slot, endTime);
        buildingsData.TrainingGrounds.StartTrainingHero(slot, endTime);
    }
    
    
    public void EndTrainingHero(int slot, bool refresh, int serverTime)
    {
        BuildingLevelEntry entry = buildingsData.TrainingGrounds.LevelEntry;
        // The training is found by its slot, then its hero by id; both must exist.
        TrainingHeroData training = squadData.TrainingHeroes.Find(t => t.TrainingSlot == slot);
        HeroData hero = squadData.Heroes.Find(h => h.Id == training.HeroId);
        // Time trained is the slot's time less what is left, with no less than 0 left: e.g. slot
        // time 7200, end 8200 and now 5000 leave 3200, so 4000 seconds count.
        int trainedTime = entry.TimePerSlot[slot] - System.Math.Max(training.EndTime - serverTime, 0);
        if (refresh)
        {
            RemoveGems(entry.RefreshGemsPerSlot[slot]);
            trainedTime = entry.TimePerSlot[slot];
        }
        // Multiplying before dividing keeps part hours: 90 XP per hour over 4000 seconds gives
        // 360000 / 3600 = 100.
        hero.AddTrainingXp(entry.XpPerHour * trainedTime / 3600);
        squadData.RemoveTrainingHero(hero);
        buildingsData.TrainingGrounds.EndTrainingHero(slot, refresh, serverTime);
    }

    private void RemovePrice(PriceData price)
    {
        RemoveGold(price.Gold);
        RemoveGems(price.Gems);
    }

    private void RemoveResources(KeyValueCollection resources)
    {
        // Each pair maps a resource id to its amount as text.
        foreach (KeyValuePair<string, string> resource in resources)
        {
            inventory.RemoveResources(resource.Key, int.Parse(resource.Value));
        }
    }

    public void RemoveGold(int toRemove)
    {
        gold -= toRemove;
    }

    public void AddGems(int toAdd)
    {
        gems += toAdd;
    }

    public void RemoveGems(int toRemove)
    {
        gems -= toRemove;
    }

    public void AddOrRemoveHonorPoints(int delta)
    {
        // Clamps into MatchMakingScore's range, e.g. with a floor of 0, 10 points and a delta of
        // -30 give 0.
        honorPoints = System.Math.Max(MatchMakingScore.MIN_HONOR_POINTS, System.Math.Min(honorPoints + delta, MatchMakingScore.MAX_HONOR_POINTS));
    }

    /// <summary>
    /// Gold costs a gem for every BuyResourcesGoldPerGem of it, rounded up; any other resource
    /// BuyResourcesGemsPerResource gems each.
    /// </summary>
    public static int GetBuyResourcesGemCost(KeyValueCollection resources)
    {
        int cost = 0;
        foreach (KeyValuePair<string, string> resource in resources)
        {
            int amount = int.Parse(resource.Value);
            // e.g. 250 gold at 100 gold per gem costs (250 + 99) / 100 = 3 gems, and 3 of another
            // resource at 2 gems each cost 6, 9 in all.
            cost += resource.Key == ResourceEntry.GOLD_RESOURCE_ID ? (amount + GameConstants.BuyResourcesGoldPerGem - 1) / GameConstants.BuyResourcesGoldPerGem : amount * GameConstants.BuyResourcesGemsPerResource;
        }
        return cost;
    }

    public void BuyResources(KeyValueCollection resources)
    {
        // Gold bought this way goes straight into gold, even past the gold capacity.
        RemoveGems(GetBuyResourcesGemCost(resources));
        AddBoughtResources(resources);
    }

    public void StartGuildUpgrade(GuildUpgradeEntry upgradeEntry, int serverTime)
    {
        // Only the guild changes; no gold or gems are taken here.
        GuildData.StartUpgrade(upgradeEntry, serverTime);
    }

    
    
    /// <summary>
    /// Gives a prize of gold, gems, a resource, a gear or a boost; the other prizes are not the wallet's.
    /// </summary>
    public void AddPrize(PrizeData prize)
    {
        // Gold here ignores the gold capacity; a Hero prize adds Amount new Quality1, level 1
        // heroes of avatar PrizeId, and any type not listed does nothing.
        switch (prize.PrizeType)
        {
            case PrizeType.Gold:
                gold += prize.Amount;
                break;
            case PrizeType.Gems:
                AddGems(prize.Amount);
                break;
            case PrizeType.Resource:
                inventory.AddResources(prize.PrizeId, prize.Amount);
                break;
            case PrizeType.Gear:
                inventory.AddGear(GearMasterList.Instance.GetEntry(prize.PrizeId));
                break;
            case PrizeType.Boost:
                inventory.AddBoost(BoostMasterList.Instance.GetEntry(prize.PrizeId));
                break;
            case PrizeType.Hero:
                for (int i = 0; i < prize.Amount; i++)
                {
                    AddNewHero(prize.PrizeId, HeroQuality.Quality1, 1);
                }
                break;
        }
    }

    /// <summary>
    /// An entry sold through a store is paid by a token that the store it came from confirms, good once; the
    /// others by their price. Gives the entry's prize, or null when unpaid.
    /// </summary>
    public PrizeData BuyShop(ShopEntry entry, string token)
    {
        // A store entry is refused unless either store check accepts the token and the token was
        // not used before; any other entry is refused when gold or gems are short.
        if (entry.IsIAP ? !(KongregateAPI.IsPaid(token) || InAppBilling.IsPaid(token)) || purchaseTokens.Contains(token) : gold < entry.CostGold || gems < entry.CostGems)
        {
            return null;
        }
        if (entry.IsIAP)
        {
            purchaseTokens.Add(token);
        }
        // The price comes off for both kinds of entry.
        RemovePrice(new PriceData(entry.CostGold, entry.CostGems));
        PrizeData prize = PrizeData.Create(SHOP_PRIZE_TYPES[(int)entry.Type], entry.PrizeId, entry.Amount);
        AddPrize(prize);
        return prize;
    }

    /// <summary>
    /// An achievement's iteration can be claimed once the one before it is and its requirement is met.
    /// </summary>
    public bool CanClaimAchievement(AchievementEntry entry)
    {
        // e.g. with iteration 2 claimed, iteration 3 can be claimed once progress reaches its
        // amount, and iteration 4 cannot; iteration 1 needs a claimed iteration of 0.
        return achievementsProgress.GetClaimedIteration(entry.AchievementId) == entry.Iteration - 1 && GetAchievementProgress(entry) >= entry.RequirementAmount;
    }

    /// <summary>
    /// Gives the achievement's prize, or null when it cannot be claimed.
    /// </summary>
    public PrizeData ClaimAchievement(AchievementEntry entry)
    {
        if (!CanClaimAchievement(entry))
        {
            return null;
        }
        // The iteration is recorded before the prize is given; the entry's prize type number is
        // cast straight to PrizeType.
        achievementsProgress.SetClaimedIteration(entry.AchievementId, entry.Iteration);
        PrizeData prize = PrizeData.Create((PrizeType)entry.PrizeType, entry.PrizeId, entry.PrizeAmount);
        AddPrize(prize);
        return prize;
    }

    private int GetAchievementProgress(AchievementEntry entry)
    {
        // Each requirement type reads one current value: a building's level by RequirementId, the
        // hero count, honor, or one stats counter; any other type reads 0.
        switch (entry.RequirementType)
        {
            case AchievementRequirementType.BuildingLevel:
                return buildingsData.GetBuildingData(entry.RequirementId).Level;
            case AchievementRequirementType.HeroesCount:
                return squadData.Heroes.Count;
            case AchievementRequirementType.HonorPoints:
                return honorPoints;
            case AchievementRequirementType.SinglePlayerBattlesCount:
                return stats.sp;
            case AchievementRequirementType.SinglePlayerBattlesWon:
                return stats.ws;
            case AchievementRequirementType.MultiplayerBattlesCount:
                return stats.mp;
            case AchievementRequirementType.MultiplayerBattlesWon:
                return stats.wm;
            case AchievementRequirementType.QuestArenaBattlesWon:
                return stats.wq;
            case AchievementRequirementType.HeroesSacrificedCount:
                return stats.hs;
            case AchievementRequirementType.HeroesHiredCount:
                return stats.hh;
        }
        return 0;
    }

    private void AddBoughtResources(KeyValueCollection resources)
    {
        foreach (KeyValuePair<string, string> resource in resources)
        {
            // Gold goes into the wallet, any other id into the inventory's resources.
            if (resource.Key == ResourceEntry.GOLD_RESOURCE_ID)
            {
                gold += int.Parse(resource.Value);
            }
            else
            {
                inventory.AddResources(resource.Key, int.Parse(resource.Value));
            }
        }
    }
       
    public void RemoveFindOpponentCost()
    {
        // Takes the last cost a building row set, 0 before any.
        RemoveGold(selectOpponentCost);
    }

    public void UpdateFromMultiplayerBattleResult(MultiplayerBattleData battleData)
    {
        // The honor the battle moved; a prize whose honor is reached pays once; every deployed hero
        // gains its XP.
        AddOrRemoveHonorPoints(battleData.playerDeltaHonorPoints);
        // Checked after the honor update, e.g. 980 honor plus 40 claims an unclaimed prize at
        // 1000; a claimed prize stays claimed if honor later drops, and its gold ignores the gold
        // capacity.
        foreach (MultiPlayerPrizeEntry prize in MultiPlayerPrizesMasterList.Instance.GetEntries())
        {
            if (honorPoints >= prize.HonorPoints && !multiPlayerPrizesProgress.IsClaimed(prize.Id))
            {
                multiPlayerPrizesProgress.Claim(prize.Id);
                gold += (prize.ServerPrize.PrizeType == ServerPrizeType.Gold) ? prize.ServerPrize.PrizeAmount : 0;
                gems += (prize.ServerPrize.PrizeType == ServerPrizeType.Gems) ? prize.ServerPrize.PrizeAmount : 0;
            }
        }
        AddDeployedHeroesXp(battleData.result);
    }

    /// <summary>
    /// The defender's side of a battle it lost.
    /// </summary>
    public void UpdateFromMultiplayerBattleLoss(BattleData battleData)
    {
        // The battle must be a MultiplayerBattleData or the cast throws; the defender's loss count
        // then goes up by one.
        AddOrRemoveHonorPoints(((MultiplayerBattleData)battleData).enemyDeltaHonorPoints);
        multiplayerLossesVictimCount++;
    }

    public void UpdateFromGuildBattleResult(GuildBattleData battleData)
    {
        AddDeployedHeroesXp(battleData.result);
    }

    /// <summary>
    /// A hero's XP for a battle: its level row's XpPerFight, cut to HeroXpBattleLostPercent for a lost
    /// battle and to HeroXpHeroDeathPercent for a hero that died.
    /// </summary>
    public static int GetBattleXp(HeroData hero, bool won, bool alive)
    {
        int xp = AvatarLevelParametersMasterList.Instance.GetEntry(hero.Level.ToString()).XpPerFight;
        // e.g. 40 XP with both cuts at 50 percent gives 20 for a loss and 10 for a loss with the
        // hero dead; integer division rounds down, so 15 at 50 percent is 7.
        xp = won ? xp : xp * GameConstants.HeroXpBattleLostPercent / 100;
        return alive ? xp : xp * GameConstants.HeroXpHeroDeathPercent / 100;
    }

    private void AddDeployedHeroesXp(BattleResultData result)
    {
        // Any result other than a player win counts as lost.
        bool won = result.result == BattleResultDataType.PlayerWon;
        foreach (HeroData hero in squadData.Heroes)
        {
            if (squadData.DeployHeroesIds.Contains(hero.Id))
            {
                // Only deployed heroes gain; a hero is alive when its id is in
                // playerHeroesAliveIds, so a null list counts every hero as dead.
                hero.AddBattleXp(GetBattleXp(hero, won, result.playerHeroesAliveIds != null && result.playerHeroesAliveIds.Contains(hero.Id)));
            }
        }
    }

    public void UpdateFromSinglePlayerBattleResult(SinglePlayerBattleData battleData, List<HeroData> killedEnemies)
    {
        // A win counts for the battle's progress; every deployed hero gains its XP, and the gold each
        // killed enemy's level row loots comes in up to the gold capacity.
        bool won = battleData.result.result == BattleResultDataType.PlayerWon;
        if (won)
        {
            singlePlayerProgress.IncrementWonCount(battleData.singlePlayerId);
        }
        AddDeployedHeroesXp(battleData.result);
        int loot = 0;
        foreach (HeroData enemy in killedEnemies)
        {
            loot += AvatarLevelParametersMasterList.Instance.GetEntry(enemy.Level.ToString()).LootGold;
        }
        // e.g. 900 gold, capacity 1000 and loot 300 give 1000; with 1200 gold already, the Max
        // keeps 1200, so loot never lowers gold, and with capacity 0 loot adds nothing.
        gold = System.Math.Max(gold, System.Math.Min(gold + loot, goldCapacity));
    }

    public void UpdateFromQuestArenaBattleResult(QuestArenaBattleData battleData, List<HeroData> killedEnemies)
    {
        // A win counts for the quest, and a tier it reaches pays its gold or gems; the deployed heroes
        // gain their XP, and the tier's gold and the killed enemies' loot come in up to the gold capacity.
        int loot = 0;
        if (battleData.result.result == BattleResultDataType.PlayerWon)
        {
            questProgress.IncrementWonCount(battleData.questId, 1);
            // A tier pays only on the win whose count equals its WinAmount.
            QuestTemplateArenaTierData tier = System.Array.Find(battleData.template.Tiers, t => t.WinAmount == questProgress.GetWonCount(battleData.questId));
            if (tier != null && tier.ServerPrize.PrizeType == ServerPrizeType.Gold)
            {
                loot += tier.ServerPrize.PrizeAmount;
            }
            else if (tier != null && tier.ServerPrize.PrizeType == ServerPrizeType.Gems)
            {
                AddGems(tier.ServerPrize.PrizeAmount);
            }
        }
        int enemyLevels = 0;
        foreach (HeroData enemy in battleData.EnemySquadData.Heroes)
        {
            enemyLevels += enemy.Level;
        }
        // The deployed heroes' XP goes through the squad with the same formula; the enemies'
        // average level is rounded down, e.g. 3, 4 and 4 give 3.
        squadData.UpdateFromQuestArenaBattleResult(battleData, enemyLevels / battleData.EnemySquadData.Heroes.Count);
        foreach (HeroData enemy in killedEnemies)
        {
            loot += AvatarLevelParametersMasterList.Instance.GetEntry(enemy.Level.ToString()).LootGold;
        }
        // The same clamp as in the campaign, with the tier's gold counted in the loot.
        gold = System.Math.Max(gold, System.Math.Min(gold + loot, goldCapacity));
    }

    public void SellGear(GearEntry gear, SquadData squadData)
    {
        inventory.RemoveGear(gear);
        gold += gear.SellPriceGold;
        // The squad learns the new count so extra equipped copies come off, e.g. selling one of
        // two equipped copies unequips the later slot.
        squadData.OnGearAmountChanged(gear.Id, inventory.GetAmount(inventory.Gears, gear.Id));
    }

    public void SellBoost(BoostEntry boost)
    {
        inventory.RemoveBoost(boost);
        // Active boosts of that kind stay active.
        gold += boost.SellPriceGold;
    }

    public void StartTutorial(string tutorialId, int serverTime, BuildingsData buildingsData, SquadData squadData)
    {
        // Asks for the step after int.MinValue, which is below any step number, and applies it at
        // once.
        SetTutorialStep(tutorialId, TutorialStepMasterList.Instance.GetNextStep(tutorialId, int.MinValue).Step, serverTime, buildingsData, squadData);
    }

    public void StopActiveTutorial()
    {
        // The step number stays as it was.
        activeTutorialId = null;
    }

    public void FinishActiveTutorial()
    {
        // The id is added even if it is already listed.
        finishedTutorialIds.Add(activeTutorialId);
        StopActiveTutorial();
    }

    public void RemoveFinishedTutorial(string tutorialId)
    {
        finishedTutorialIds.Remove(tutorialId);
    }

    public void ClearFinishedTutorial()
    {
        finishedTutorialIds.Clear();
    }

    public void NextTutorialStep(int serverTime, BuildingsData buildingsData, SquadData squadData)
    {
        // Running out of steps finishes the tutorial.
        TutorialStepEntry next = TutorialStepMasterList.Instance.GetNextStep(activeTutorialId, activeTutorialStep);
        if (next == null)
        {
            FinishActiveTutorial();
        }
        else
        {
            SetTutorialStep(activeTutorialId, next.Step, serverTime, buildingsData, squadData);
        }
    }

    public void SetActiveTutorialIdAndStep(string tutorialId, int step)
    {
        activeTutorialId = tutorialId;
        activeTutorialStep = step;
    }

    public void SetTutorialStep(string tutorialId, int step, int serverTime, BuildingsData buildingsData, SquadData squadData)
    {
        SetActiveTutorialIdAndStep(tutorialId, step);
        // The step's effects go to this player, with the buildings and squad passed in.
        ApplyTutorialStepToPlayer(TutorialStepMasterList.Instance.GetStep(tutorialId, step), serverTime, this, buildingsData, squadData);
    }

    public static void ApplyTutorialStepToPlayer(TutorialStepEntry tutorialStep, int serverTime, PlayerData playerData, BuildingsData buildingsData, SquadData squadData)
    {
        // The resets come first; then a zero amount keeps the player's, a Min* amount is a floor, and the
        // Gift* amounts, gear, boosts and heroes come on top.
        if (tutorialStep.ResetInventory)
        {
            // A new inventory object replaces the old one, so anything still holding the old one
            // no longer sees this player's items.
            playerData.inventory = new InventoryData();
        }
        if (tutorialStep.ResetSinglePlayer)
        {
            playerData.singlePlayerProgress.Clear();
        }
        if (tutorialStep.ResetSquad)
        {
            squadData.Clear();
        }
        if (tutorialStep.ResetStats)
        {
            playerData.stats = new StatsData();
        }
        // e.g. Gold 0, 300 held, MinGold 500 and GiftGold 50 give 550; Gold 100 with the same
        // floor and gift also gives 550.
        playerData.gold = System.Math.Max(tutorialStep.Gold > 0 ? tutorialStep.Gold : playerData.gold, tutorialStep.MinGold) + tutorialStep.GiftGold;
        playerData.gems = System.Math.Max(tutorialStep.Gems > 0 ? tutorialStep.Gems : playerData.gems, tutorialStep.MinGems) + tutorialStep.GiftGems;
        int spEnergy = System.Math.Max(tutorialStep.SpEnergy > 0 ? tutorialStep.SpEnergy : playerData.energySinglePlayer, tutorialStep.MinSpEnergy);
        // Energy is only set when it changes, since setting it restarts the recovery timer.
        if (spEnergy != playerData.energySinglePlayer)
        {
            playerData.SetSinglePlayerEnergy(spEnergy, serverTime);
        }
        int mpEnergy = System.Math.Max(tutorialStep.MpEnergy > 0 ? tutorialStep.MpEnergy : playerData.energyMultiplayer, tutorialStep.MinMpEnergy);
        if (mpEnergy != playerData.energyMultiplayer)
        {
            playerData.SetMultiplayerEnergy(mpEnergy, serverTime);
        }
        if (tutorialStep.BuildingsLevels != null)
        {
            foreach (KeyValuePair<string, string> level in tutorialStep.BuildingsLevels)
            {
                BuildingData building = buildingsData.GetBuildingData(level.Key);
                building.SetLevel(int.Parse(level.Value));
                // Each level applies its building's effects, as a finished upgrade would.
                playerData.OnBuildingLevelChanged(building, squadData, serverTime);
            }
        }
        for (int i = 0; tutorialStep.Heroes != null && i < tutorialStep.Heroes.Length; i++)
        {
            // Heroes go in without the barracks check; all but the one at NonDeployedHeroIndex are
            // deployed in turn at the end of the deploy list.
            squadData.AddHero(tutorialStep.Heroes[i], false);
            if (i != tutorialStep.NonDeployedHeroIndex)
            {
                squadData.AddDeployHero(tutorialStep.Heroes[i], squadData.DeployHeroesIds.Count);
            }
        }
        if (tutorialStep.GiftHeroes != null)
        {
            System.Array.ForEach(tutorialStep.GiftHeroes, hero => squadData.AddHero(hero, false));
        }
        // Read after any reset, so items go into the current inventory.
        InventoryData inventory = playerData.inventory;
        // Gears and Boosts amounts are totals to reach, counting those owned; the Gift lists count
        // nothing owned, so their amounts are added in full.
        AddItems(tutorialStep.Gears, id => inventory.GetAmount(inventory.Gears, id), id => inventory.AddGear(GearMasterList.Instance.GetEntry(id)));
        AddItems(tutorialStep.GiftGears, id => 0, id => inventory.AddGear(GearMasterList.Instance.GetEntry(id)));
        AddItems(tutorialStep.Boosts, id => inventory.GetAmount(inventory.Boosts, id), id => inventory.AddBoost(BoostMasterList.Instance.GetEntry(id)));
        AddItems(tutorialStep.GiftBoosts, id => 0, id => inventory.AddBoost(BoostMasterList.Instance.GetEntry(id)));
        for (int slot = 0; tutorialStep.ActiveBoosts != null && slot < tutorialStep.ActiveBoosts.Length; slot++)
        {
            // The array index is the boost slot, and activating replaces that slot's boost.
            squadData.ActivateBoost(BoostMasterList.Instance.GetEntry(tutorialStep.ActiveBoosts[slot]), slot, serverTime);
        }
        if (tutorialStep.FrozenHeroesToStart != null)
        {
            System.Array.ForEach(tutorialStep.FrozenHeroesToStart, id => playerData.StartFrozenHero(MapNodeMasterList.Instance.GetEntry(id), serverTime));
        }
    }

    /// <summary>
    /// Adds each item up to its amount, counting those owned.
    /// </summary>
    private static void AddItems(KeyValueCollection items, System.Func<string, int> owned, System.Action<string> add)
    {
        if (items == null)
        {
            return;
        }
        foreach (KeyValuePair<string, string> item in items)
        {
            // e.g. an amount of 3 with 1 owned adds 2; with 4 owned, nothing is added or taken
            // away.
            for (int missing = int.Parse(item.Value) - owned(item.Key); missing > 0; missing--)
            {
                add(item.Key);
            }
        }
    }
    
    public void UpdateSinglePlayerEnergy(int serverTime)
    {
        // A point comes back every SinglePlayerEnergyRecoveryTime seconds up to the maximum.
        int recovered = (serverTime - energySinglePlayerTime) / GameConstants.SinglePlayerEnergyRecoveryTime;
        // e.g. recovery every 300 seconds, 3 of 5 energy, time 1000 and now 1700 recover 2 and
        // fill up, restarting the time at 1700; at now 1500 one point comes, the time moves to
        // 1300, and the 200 seconds past it carry over.
        if (energySinglePlayer >= GameConstants.SinglePlayerMaxEnergy || recovered + energySinglePlayer >= GameConstants.SinglePlayerMaxEnergy)
        {
            FillSinglePlayerEnergy(serverTime);
        }
        else
        {
            energySinglePlayer += recovered;
            energySinglePlayerTime += recovered * GameConstants.SinglePlayerEnergyRecoveryTime;
        }
    }
    
    public void RechargeEnergyWithGems(int serverTime)
    {
        // The gem cost is fixed whatever energy is missing, and both kinds fill.
        RemoveGems(GameConstants.EnergyFullRecoveryCostGems);
        FillSinglePlayerEnergy(serverTime);
        FillMultiplayerEnergy(serverTime);
    }

    public void FillSinglePlayerEnergy(int serverTime)
    {
        SetSinglePlayerEnergy(GameConstants.SinglePlayerMaxEnergy, serverTime);
    }

    public void SetSinglePlayerEnergy(int energy, int serverTime)
    {
        energySinglePlayer = energy;
        // Any set restarts the recovery count from serverTime.
        energySinglePlayerTime = serverTime;
    }

    public void UpdateMultiplayerEnergy(int serverTime)
    {
        // A point comes back every MultiplayerEnergyRecoveryTime seconds up to the maximum.
        int recovered = (serverTime - energyMultiplayerTime) / GameConstants.MultiplayerEnergyRecoveryTime;
        // Works like the single-player update, with the multiplayer constants.
        if (energyMultiplayer >= GameConstants.MultiplayerMaxEnergy || recovered + energyMultiplayer >= GameConstants.MultiplayerMaxEnergy)
        {
            FillMultiplayerEnergy(serverTime);
        }
        else
        {
            energyMultiplayer += recovered;
            energyMultiplayerTime += recovered * GameConstants.MultiplayerEnergyRecoveryTime;
        }
    }
    

    public void FillMultiplayerEnergy(int serverTime)
    {
        SetMultiplayerEnergy(GameConstants.MultiplayerMaxEnergy, serverTime);
    }

    public void SetMultiplayerEnergy(int energy, int serverTime)
    {
        energyMultiplayer = energy;
        energyMultiplayerTime = serverTime;
    }

    public string GuildId
    {
        get { return guildId; }
    }

    public PendingJoinGuildRequestData PendingJoinGuildRequest
    {
        get { return pendingJoinGuildRequest; }
    }

    public void SetGuildId(string guildId)
    {
        this.guildId = guildId;
    }

    public void SetPendingJoinGuildRequest(PendingJoinGuildRequestData pendingJoinGuildRequest)
    {
        this.pendingJoinGuildRequest = pendingJoinGuildRequest;
    }

    public void StartFrozenHero(MapNodeEntry mapNode, int serverTime)
    {
        // The node's EndTime is a duration added to serverTime.
        frozenHeroProgress.SetEndTime(mapNode.Id, serverTime + mapNode.EndTime);
    }

    /// <summary>
    /// The node's hero (its prize's avatar, lowest quality and level) joins the squad once, after its
    /// thaw has ended; null otherwise.
    /// </summary>
    public HeroData EndFrozenHero(MapNodeEntry mapNode, int serverTime)
    {
        FrozenHeroNodeData node = frozenHeroProgress.GetNode(mapNode.Id);
        // Null for a node never started, one already finished, or one whose end time has not come.
        if (node == null || node.EndTime == FrozenHeroProgressData.FINISHED || serverTime < node.EndTime)
        {
            return null;
        }
        // Marked finished before the hero is made, so a second call returns null.
        frozenHeroProgress.SetFinished(mapNode.Id);
        ServerPrizeData prize = mapNode.ServerPrize;
        // The prize's minimum quality is lowered by one for the enum, e.g. 3 gives the value 2,
        // and the hero starts at the prize's minimum level.
        return AddNewHero(prize.PrizeId, (HeroQuality)(prize.PrizeMinQuality - 1), prize.PrizeMinLevel);
    }

    public void SetTransmutationPoints(int tp)
    {
        transmutationPoints = tp;
    }

    public bool TransmutationOffer(List<TransmutationOffer> requestOffers)
    {
        // Refused unless the player holds every item offered.
        if (!requestOffers.TrueForAll(offer => offer.offerAmount > 0 && GetOwnedAmount(offer.offerType, offer.offerId) >= offer.offerAmount))
        {
            return false;
        }
        // All offers pass the check before any is taken, so the request is taken whole or not at
        // all; an empty request takes nothing and returns true.
        foreach (TransmutationOffer offer in requestOffers)
        {
            TransmutationOffer(offer.offerType, offer.offerId, offer.offerAmount);
        }
        return true;
    }

    private int GetOwnedAmount(TransmutationOfferType offerType, string offerId)
    {
        // Any type other than gear or boost reads the resources.
        List<InventoryAmountData> items = offerType == TransmutationOfferType.Gear ? inventory.Gears : offerType == TransmutationOfferType.Boost ? inventory.Boosts : inventory.Resources;
        InventoryAmountData item = items.Find(owned => owned.Id == offerId);
        return item == null ? 0 : item.Amount;
    }

    private void TransmutationOffer(TransmutationOfferType offerType, string offerId, int offerAmount)
    {
        // A resource gives a point for every ResourceAmountPerTransmutationPoints of it; a gear or a boost
        // its level each.
        switch (offerType)
        {
            case TransmutationOfferType.Resource:
                inventory.RemoveResources(offerId, offerAmount);
                // e.g. 250 of a resource at 100 per point gives 2 points, and the other 50 are
                // spent for none.
                transmutationPoints += offerAmount / GameConstants.ResourceAmountPerTransmutationPoints;
                break;
            case TransmutationOfferType.Gear:
                GearEntry gear = GearMasterList.Instance.GetEntry(offerId);
                for (int i = 0; i < offerAmount; i++)
                {
                    inventory.RemoveGear(gear);
                }
                // e.g. two gears of level 3 give 6 points.
                transmutationPoints += gear.Level * offerAmount;
                break;
            case TransmutationOfferType.Boost:
                BoostEntry boost = BoostMasterList.Instance.GetEntry(offerId);
                for (int i = 0; i < offerAmount; i++)
                {
                    inventory.RemoveBoost(boost);
                }
                transmutationPoints += boost.Level * offerAmount;
                break;
        }
    }

    public PrizeData TransmutationPull()
    {
        // Each of TransmutationPointThresholds reached is a tier; one of its tier's rows gives a gear or a
        // boost of a level within the row's, for all the points.
        int tier = System.Array.FindAll(GameConstants.TransmutationPointThresholds, threshold => transmutationPoints >= threshold).Length;
        if (tier == 0)
        {
            return null;
        }
        // The tier must have at least one row, and the row's level range must hold at least one
        // gear or boost.
        TransmutationPrizeEntry row = TransmutationPrizesMasterList.Instance.GetEntries().FindAll(entry => entry.Tier == tier).GetRandom();
        string prizeId = (PrizeType)row.PrizeType == PrizeType.Gear
            ? GearMasterList.Instance.GetEntries().FindAll(gear => gear.Level >= row.PrizeMinLevel && gear.Level <= row.PrizeMaxLevel).GetRandom().Id
            : BoostMasterList.Instance.GetEntries().FindAll(boost => boost.Level >= row.PrizeMinLevel && boost.Level <= row.PrizeMaxLevel).GetRandom().Id;
        PrizeData prize = PrizeData.Create((PrizeType)row.PrizeType, prizeId, 1);
        AddPrize(prize);
        // All the points go, even those beyond the highest threshold.
        SetTransmutationPoints(0);
        return prize;
    }
}
