using System.Collections.Generic;

/// <summary>
/// Holds the player's currencies, energy, tutorial state, progress trackers and guild link.
/// </summary>
public class PlayerData
{
    /// <summary>
    /// Only the start of the id is checked against this prefix; the rest of the id can be anything.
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

    /// <summary>
    /// Each energy value is paired with a time value, which the Update and Fill methods move
    /// forward using serverTime.
    /// </summary>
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

    public PlayerData()
    {
        gold = GameConstants.StartingGold;
        gems = GameConstants.StartingGems;
        energySinglePlayer = GameConstants.SinglePlayerMaxEnergy;
        energyMultiplayer = GameConstants.MultiplayerMaxEnergy;
    }


    
    /// <summary>
    /// Assigning the id also sets playerType, so an id starting with "guest-" makes the player a
    /// Guest and anything else a Player. The id must not be null, since StartsWith is called on it.
    /// </summary>
    public string PlayerId
    {
        get { return this.playerId; }
        set  
        {
            this.playerId = value;

            // The prefix match is case-sensitive and culture-aware, so "Guest-1" counts as a
            // Player.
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

    /// <summary>
    /// Gold, GoldCapacity and Gems store the value as given, with no clamp to capacity and no check
    /// for negatives.
    /// </summary>
    public int Gold
    {
        get { return this.gold; }
        set { this.gold = value; }
    }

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

    public int SpEnergy
    {
        get { return this.energySinglePlayer; }
    }

    public int MpEnergy
    {
        get { return this.energyMultiplayer; }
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

    public PlayerData Clone()
    {
        return (PlayerData)MemberwiseClone();
    }




    public void CreateGuild()
    {
    }

    /// <summary>
    /// Hiring, rolling a vault and buying pay through PriceData or KeyValueCollection; RemovePrice
    /// and RemoveResources stay private.
    /// </summary>
    public void HireHero(PriceData price)
    {
    }


    public void RollVault(PriceData price)
    {
    }

    public void SacrificeHeroes(HeroData heroToEvolve, HeroData[] heroesToSacrifice)
    {
        
    }

    /// <summary>
    /// The building, training and combination methods take serverTime so that end times follow the
    /// server clock.
    /// </summary>
    public void StartUpgradeBuilding(BuildingData building, int serverTime)
    {
    }

    public void EndUpgradeBuilding(BuildingData building, SquadData squadData, int serverTime)
    {
    }

    public void OnBuildingLevelChanged(BuildingData building, SquadData squadData, int serverTime)
    {
    }

    public void SpeedupUpgradeBuilding(BuildingData building, SquadData squadData, int serverTime)
    {
    }
    
    public void StartHeroCombination(AvatarCombinationEntry combination, HeroData hero1, HeroData hero2, int serverTime)
    {
    }

    public void StartTrainingHero(HeroData hero, int slot, int serverTime)
    {
    }
    
    
    public void EndTrainingHero(int slot, bool refresh, int serverTime)
    {
    }

    private void RemovePrice(PriceData price)
    {
    }

    private void RemoveResources(KeyValueCollection resources)
    {
    }

    public void RemoveGold(int toRemove)
    {
    }

    public void AddGems(int toAdd)
    {
    }

    public void RemoveGems(int toRemove)
    {
    }

    /// <summary>
    /// One entry point covers both gains and losses: a positive delta adds honor points and a
    /// negative one removes them.
    /// </summary>
    public void AddOrRemoveHonorPoints(int delta)
    {
    }

    public void BuyResources(KeyValueCollection resources)
    {
    }

    public void StartGuildUpgrade(GuildUpgradeEntry upgradeEntry, int serverTime)
    {

    }

    
    
    private void AddBoughtResources(KeyValueCollection resources)
    {
    }
       
    public void RemoveFindOpponentCost()
    {
    }

    public void UpdateFromMultiplayerBattleResult(MultiplayerBattleData battleData)
    {
    }

    public void UpdateFromMultiplayerBattleLoss(BattleData battleData)
    {
    }

    public void UpdateFromGuildBattleResult(GuildBattleData battleData)
    {
    }

    public void UpdateFromSinglePlayerBattleResult(SinglePlayerBattleData battleData, List<HeroData> killedEnemies)
    {
    }

    public void UpdateFromQuestArenaBattleResult(QuestArenaBattleData battleData, List<HeroData> killedEnemies)
    {
    }

    public void SellGear(GearEntry gear, SquadData squadData)
    {
    }

    public void SellBoost(BoostEntry boost)
    {
    }

    public void StartTutorial(string tutorialId, int serverTime, BuildingsData buildingsData, SquadData squadData)
    {
        
    }

    public void StopActiveTutorial()
    {
    }

    public void FinishActiveTutorial()
    {
    }

    public void RemoveFinishedTutorial(string tutorialId)
    {
    }

    public void ClearFinishedTutorial()
    {
    }

    public void NextTutorialStep(int serverTime, BuildingsData buildingsData, SquadData squadData)
    {
    }

    public void SetActiveTutorialIdAndStep(string tutorialId, int step)
    {
    }

    public void SetTutorialStep(string tutorialId, int step, int serverTime, BuildingsData buildingsData, SquadData squadData)
    {
    }

    /// <summary>
    /// Static so that a tutorial step can be applied to any PlayerData, with the buildings and
    /// squad passed in.
    /// </summary>
    public static void ApplyTutorialStepToPlayer(TutorialStepEntry tutorialStep, int serverTime, PlayerData playerData, BuildingsData buildingsData, SquadData squadData)
    {
    }
    
    public void UpdateSinglePlayerEnergy(int serverTime)
    {
    }
    
    public void RechargeEnergyWithGems(int serverTime)
    {
    }

    public void FillSinglePlayerEnergy(int serverTime)
    {
    }

    public void SetSinglePlayerEnergy(int energy, int serverTime)
    {
    }

    public void UpdateMultiplayerEnergy(int serverTime)
    {
    }
    

    public void FillMultiplayerEnergy(int serverTime)
    {
    }

    public void SetMultiplayerEnergy(int energy, int serverTime)
    {
    }

    public void SetGuildId(string guildId)
    {
    }

    public void SetPendingJoinGuildRequest(PendingJoinGuildRequestData pendingJoinGuildRequest)
    {
    }

    public void StartFrozenHero(MapNodeEntry mapNode, int serverTime)
    {
    }

    public void SetTransmutationPoints(int tp)
    {
    }

    /// <summary>
    /// The public overload takes a list of offers; the private overload handles one offer at a
    /// time, by type, id and amount.
    /// </summary>
    public void TransmutationOffer(List<TransmutationOffer> requestOffers)
    {
    }

    private void TransmutationOffer(TransmutationOfferType offerType, string offerId, int offerAmount)
    {
    }

    public void TransmutationPull()
    {
    }
}
