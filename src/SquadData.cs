/*
 * Keeps a squad: its heroes, which of them are deployed, equipped gear, active boosts and heroes
 * in training, plus the barracks and hall capacities the player's buildings set. Deployment and
 * gear are linked by slot: a hero's index in the deploy list picks the equipped gear at the same
 * index, and each active boost carries its own slot. Heroes are referred to by id in the deploy
 * and training lists, so removing a hero from the hero list leaves those ids unless they are
 * removed too.
 */
using System.Collections.Generic;

public class SquadData
{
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

    private static List<AttributeModifier> tmpModifiers = null;

    public SquadData()
    {
        heroes = new List<HeroData>();
        deployHeroesIds = new List<int>();
        activeBoosts = new List<ActiveBoostData>();
        equippedGearsIds = new List<string>();
        trainingHeroes = new List<TrainingHeroData>();
    }

    public List<HeroData> Heroes
    {
        get { return this.heroes; }
    }

    public List<ActiveBoostData> ActiveBoosts
    {
        get { return activeBoosts; }
    }

    public List<TrainingHeroData> TrainingHeroes
    {
        get { return trainingHeroes; }
    }

    public List<int> DeployHeroesIds
    {
        get { return this.deployHeroesIds; }
    }

    public int BarracksCapacity
    {
        get { return this.barracksCapacity; }
        set { this.barracksCapacity = value; }
    }

    public int SlotsCapacity
    {
        get { return this.slotsCapacity; }
        set { this.slotsCapacity = value; }
    }

    public List<string> EquippedGearsIds
    {
        get { return equippedGearsIds; }
    }

    /// <summary>
    /// What a deployed hero takes into battle besides its own stats: the gear of its slot and the
    /// active boosts that apply to its avatar.
    /// </summary>
    public List<AttributeModifiers> GetGearModifiers(HeroData hero)
    {
        List<AttributeModifiers> modifiers = new List<AttributeModifiers>();
        // e.g. the hero deployed at index 2 wears equippedGearsIds[2]; a hero not deployed gets no
        // gear, and a null entry means that slot is bare.
        int slot = deployHeroesIds.IndexOf(hero.Id);
        if (slot >= 0 && slot < equippedGearsIds.Count && equippedGearsIds[slot] != null)
        {
            GearEntry gear = GearMasterList.Instance.GetEntry(equippedGearsIds[slot]);
            modifiers.Add(CreateModifiers(gear.AttributeId, gear.AttributeAmount, gear.AttributePercent));
        }
        foreach (ActiveBoostData activeBoost in activeBoosts)
        {
            BoostEntry boost = BoostMasterList.Instance.GetEntry(activeBoost.BoostId);
            // A boost with no avatar filter applies to every hero; otherwise it applies only to
            // the avatars it lists.
            if (boost.AvatarIdsFilter == null || System.Array.IndexOf(boost.AvatarIdsFilter, hero.AvatarId) >= 0)
            {
                modifiers.Add(CreateModifiers(boost.AttributeId, boost.AttributeAmount, boost.AttributePercent));
            }
        }
        return modifiers;
    }

    static AttributeModifiers CreateModifiers(string attributeId, int amount, int percent)
    {
        // Each source gives two modifiers on one attribute, one absolute and one in percent.
        return new AttributeModifiers(new AttributeModifier[] {
            new AttributeModifier(attributeId, amount, AttributeModifierMode.Absolute),
            new AttributeModifier(attributeId, percent, AttributeModifierMode.Percent) });
    }

    public string PlayerId
    {
        get { return this.playerId; }
        set { this.playerId = value; }
    }


    public string Name
    {
        get { return this.name; }
        set { this.name = value; }
    }



    /// <summary>
    /// Every deployed hero gains its battle XP, as in the campaign.
    /// </summary>
    public void UpdateFromQuestArenaBattleResult(QuestArenaBattleData battleData, int averageEnemyLevel)
    {
        bool won = battleData.result.result == BattleResultDataType.PlayerWon;
        foreach (HeroData hero in heroes)
        {
            if (deployHeroesIds.Contains(hero.Id))
            {
                hero.AddBattleXp(PlayerData.GetBattleXp(hero, won, battleData.result.playerHeroesAliveIds != null && battleData.result.playerHeroesAliveIds.Contains(hero.Id)));
            }
        }
    }

    public void AddHero(HeroData hero, bool validateCapacity = true)
    {
        // With the default check, a hero is silently left out once the list holds barracksCapacity
        // heroes; callers that pass false skip the check.
        if (validateCapacity && heroes.Count >= barracksCapacity)
            return;
        heroes.Add(hero);
        // The hero gets a reference back to this squad.
        hero.SetSquad(this);
    }

    public void RemoveHero(HeroData hero)
    {
        // Only the hero list changes; deploy and training ids stay.
        heroes.Remove(hero);
    }

    public void AddDeployHero(HeroData hero, int slot)
    {
        // A slot past the end appends, so the hero lands at the next free index, e.g. slot 4 with
        // two deployed becomes index 2; the same id can be deployed twice.
        if (slot < deployHeroesIds.Count)
            deployHeroesIds[slot] = hero.Id;
        else
            deployHeroesIds.Add(hero.Id);
    }

    /// <summary>
    /// Puts a new hero of the given avatar, quality and level in the hero list and the deploy list
    /// at slot, replacing the one there. An empty skill id leaves the avatar's own skill.
    /// </summary>
    public void SetHeroData(int slot, string avatarId, HeroQuality quality, int level, string skill1, string skill2, string skill3)
    {
        // The slot doubles as the hero's id, and a slot past the end appends, as in AddDeployHero.
        HeroData hero = new HeroData(slot);
        hero.SetAvatarId(avatarId);
        hero.SetQuality(quality);
        hero.SetLevel(level);
        hero.SetSkillIds(new string[] { skill1, skill2, skill3 });
        hero.SetSquad(this);
        if (slot < heroes.Count)
            heroes[slot] = hero;
        else
            heroes.Add(hero);
        AddDeployHero(hero, slot);
    }

    public object Clone()
    {
        // The lists are new but their items are shared, so a hero's level changed through the
        // clone shows in this squad, while adding or removing heroes does not.
        SquadData clone = (SquadData)MemberwiseClone();
        clone.heroes = new List<HeroData>(heroes);
        clone.deployHeroesIds = new List<int>(deployHeroesIds);
        clone.activeBoosts = new List<ActiveBoostData>(activeBoosts);
        clone.equippedGearsIds = new List<string>(equippedGearsIds);
        clone.trainingHeroes = new List<TrainingHeroData>(trainingHeroes);
        return clone;
    }

    public void RemoveDeployHero(HeroData hero)
    {
        deployHeroesIds.Remove(hero.Id);
    }

    public void RemoveHeroByIndex(int idx)
    {
        RemoveHero(heroes[idx]);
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
        // Pads with nulls, e.g. an empty list and slot 2 give [null, null, gear].
        while (equippedGearsIds.Count <= slot)
        {
            equippedGearsIds.Add(null);
        }
        equippedGearsIds[slot] = gear.Id;
    }

    public void UnequipGear(int slot)
    {
        if (slot < equippedGearsIds.Count)
        {
            equippedGearsIds[slot] = null;
        }
    }

    public void OnGearAmountChanged(string gearId, int amount)
    {
        // Gear that is no longer owned leaves the slots that wore it, from the last one.
        for (int slot = equippedGearsIds.Count - 1; slot >= 0 && equippedGearsIds.FindAll(id => id == gearId).Count > amount; slot--)
        {
            // e.g. ["a", "b", "a"] with 1 "a" owned unequips slot 2 and stops; with none owned,
            // both "a" slots are cleared.
            if (equippedGearsIds[slot] == gearId)
            {
                UnequipGear(slot);
            }
        }
    }

    public void UnequipAllGears()
    {
        equippedGearsIds.Clear();
    }

    public void ActivateBoost(BoostEntry boost, int slot, int serverTime)
    {
        // One boost per slot: the old one leaves first, and the new one expires at serverTime plus
        // the boost's duration.
        DeactivateBoost(slot);
        activeBoosts.Add(new ActiveBoostData(boost.Id, serverTime + boost.Duration, slot));
    }

    public void DeactivateBoost(int slot)
    {
        activeBoosts.RemoveAll(boost => boost.Slot == slot);
    }

    public void DeactivateAllBoosts()
    {
        activeBoosts.Clear();
    }

    public void RemoveExpiredBoosts(int serverTime)
    {
        // A boost expires at its expiration time itself, not after it.
        activeBoosts.RemoveAll(boost => boost.ExpirationTime <= serverTime);
    }

    public void Clear()
    {
        // The capacities, player id and name are kept.
        heroes.Clear();
        deployHeroesIds.Clear();
        activeBoosts.Clear();
        equippedGearsIds.Clear();
        trainingHeroes.Clear();
    }

    public void RemoveAllHeroes()
    {
        heroes.Clear();
    }

    public void RemoveAllDeployHeroes()
    {
        deployHeroesIds.Clear();
    }

    public void AddTrainingHero(HeroData hero, int slot, int endTime)
    {
        // Entries are not checked for duplicates; RemoveTrainingHero drops every entry of the
        // hero.
        trainingHeroes.Add(new TrainingHeroData(hero.Id, endTime, slot));
    }

    public void RemoveTrainingHero(HeroData hero)
    {
        trainingHeroes.RemoveAll(training => training.HeroId == hero.Id);
    }
}
