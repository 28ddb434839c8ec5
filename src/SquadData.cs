using System.Collections.Generic;

public class SquadData
{
    /// <summary>
    /// Caps: 3 heroes in training, 5 deployed, 2 boost slots.
    /// </summary>
    public const int MAX_TRAINING_HEROES = 3;
    public const int MAX_DEPLOY_HEROES = 5;
    public const int MAX_BOOST_SLOTS = 2;

    private string playerId;
    private string name;
    private List<HeroData> heroes;
    private List<int> deployHeroesIds;
    private List<ActiveBoostData> activeBoosts;
    private List<string> equippedGearsIds;
    private List<TrainingHeroData> trainingHeroes;

    private int barracksCapacity;
    private int slotsCapacity;

    /// <summary>
    /// A static scratch list is shared by every squad, so it must not be used from two places at
    /// the same time.
    /// </summary>
    private static List<AttributeModifier> tmpModifiers = null;

    public int BarracksCapacity
    {
        set { this.barracksCapacity = value; }
    }

    public int SlotsCapacity
    {
        set { this.slotsCapacity = value; }
    }

    public string PlayerId
    {
        set { this.playerId = value; }
    }


    public string Name
    {
        set { this.name = value; }
    }



    public void UpdateFromQuestArenaBattleResult(QuestArenaBattleData battleData, int averageEnemyLevel)
    {
    }

    /// <summary>
    /// validateCapacity=false allows adding a hero past the barracks capacity.
    /// </summary>
    public void AddHero(HeroData hero, bool validateCapacity = true)
    {
    }

    public void RemoveHero(HeroData hero)
    {
    }

    public void AddDeployHero(HeroData hero, int slot)
    {
    }

    public void RemoveDeployHero(HeroData hero)
    {
    }

    public void RemoveHeroByIndex(int idx)
    {
    }

    public void PrintDebugInfo()
    {
    }

    public void AddDefaultPlayerHeroes()
    {
    }
    
    public void AddDefaultEnemyHeroes()
    {
    }

    public void EquipGear(GearEntry gear, int slot)
    {
    }

    public void UnequipGear(int slot)
    {
    }

    public void OnGearAmountChanged(string gearId, int amount)
    {
    }

    public void UnequipAllGears()
    {
    }

    public void ActivateBoost(BoostEntry boost, int slot, int serverTime)
    {
    }

    public void DeactivateBoost(int slot)
    {
    }

    public void DeactivateAllBoosts()
    {
    }

    public void RemoveExpiredBoosts(int serverTime)
    {
    }

    public void Clear()
    {
    }

    /// <summary>
    /// This clears only the hero list; deployed ids, gear and training entries are left untouched.
    /// </summary>
    public void RemoveAllHeroes()
    {
        heroes.Clear();
    }

    /// <summary>
    /// This clears the deployed ids but keeps the heroes themselves.
    /// </summary>
    public void RemoveAllDeployHeroes()
    {
        deployHeroesIds.Clear();
    }

    public void AddTrainingHero(HeroData hero, int slot, int endTime)
    {
    }

    public void RemoveTrainingHero(HeroData hero)
    {
    }
}
