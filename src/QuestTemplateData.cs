/*
 * Describes a quest template: its kind, bonuses, up to two squad requirements, and the arena with
 * its waves, tiers and enemy heroes. Assigning the waves rebuilds ArenaEnemiesHeroes from them,
 * IsRequirementMet checks a squad against one requirement, and GoQuestScreen switches the
 * interface to the arena.
 */
using System.Collections.Generic;

public partial class QuestTemplateData
{
    private const string SHOW_QUEST_ARENA_TRANSITION = "ShowQuestArena";

    public string Id;
    public string Name;
    public string Description;
    public QuestType QuestType;
    public string Icon;
    public string IconGroup;
    public QuestUseEnergyType UseEnegyType;
    public string BonusAttributeModifierId;
    public int BonusAttributeModifierPercent;
    public int BonusGearDropChance;
    public int BonusBoostDropChance;
    public int BonusGemDropChance;
    public QuestRequirementType RequirementType1;
    public QuestRequirementFilterType RequirementFilter1;
    public string RequirementId1;
    public int RequirementAmount1;
    public string RequirementDescription1;
    public QuestRequirementType RequirementType2;
    public QuestRequirementFilterType RequirementFilter2;
    public string RequirementId2;
    public int RequirementAmount2;
    public string RequirementDescription2;
    public string ArenaMapId;
    public int ArenaWavesTotalEnemies;
    public QuestTemplateArenaTierData[] Tiers;
    public HeroData[] ArenaEnemiesHeroes;

    public int ArenaEnemyLevelPoints
    {
        // Write-only: storing the value also calls GenerateWaves.
        set
        {
            this.arenaEnemyLevelPoints = value;
            this.GenerateWaves();
        }
    }

    public EnemiesWave[] ArenaWaves
    {
        // Write-only: each assignment rebuilds ArenaEnemiesHeroes from the new waves.
        set
        {
            this.arenaWaves = value;
            this.GenerateEnemies();
        }
    }

    private int arenaEnemyLevelPoints;
    private EnemiesWave[] arenaWaves;

    /// <summary>
    /// Opens the arena once the transition running, if any, has ended.
    /// </summary>
    public void GoQuestScreen(bool playLastBattleWonAnimation)
    {
        // The flag is set on the arena screen before the transition starts.
        QuestArenaScreen.SetPlayLastBattleWonAnimation(playLastBattleWonAnimation);
        GUI3DManager.Instance.ExecuteTransition(SHOW_QUEST_ARENA_TRANSITION, true);
    }

    /// <summary>
    /// Whether a squad's deployed heroes meet a requirement: for hero tags, at least the amount of them
    /// with the tag (Include) or without it (Exclude); the other kinds are not checked.
    /// </summary>
    public static bool IsRequirementMet(SquadData squad, QuestRequirementType reqType, QuestRequirementFilterType reqFilterType, string reqId, int reqAmount)
    {
        // Any requirement type other than hero tags counts as met.
        if (reqType != QuestRequirementType.HeroesTags)
        {
            return true;
        }
        int count = 0;
        foreach (HeroData hero in squad.Heroes)
        {
            string[] tags = AvatarMasterList.Instance.GetEntry(hero.AvatarId).Tags;
            bool tagged = tags != null && System.Array.IndexOf(tags, reqId) >= 0;
            // e.g. Include with amount 2 and three deployed heroes, two with the tag, counts 2 and
            // is met; Exclude counts the one without it and is not met. Heroes not deployed never
            // count, and an amount of 0 or less is always met.
            if (squad.DeployHeroesIds.Contains(hero.Id) && tagged == (reqFilterType == QuestRequirementFilterType.Include))
            {
                count++;
            }
        }
        return count >= reqAmount;
    }

    private void GenerateWaves()
    {
    }

    private void GenerateEnemies()
    {
        List<HeroData> enemies = new List<HeroData>();
        foreach (EnemiesWave wave in arenaWaves)
        {
            foreach (KeyValuePair<string, string> enemy in wave.Enemies)
            {
                // Enemies get ids 0, 1, 2 and so on in order of waves and of each wave's entries,
                // quality Quality1 and the entry's value as level; e.g. waves {a: 3, b: 5} and {c:
                // 2} give a at level 3 with id 0, b at 5 with id 1, and c at 2 with id 2.
                HeroData hero = new HeroData(enemies.Count);
                hero.SetAvatarId(enemy.Key);
                hero.SetQuality(HeroQuality.Quality1);
                hero.SetLevel(int.Parse(enemy.Value));
                enemies.Add(hero);
            }
        }
        ArenaEnemiesHeroes = enemies.ToArray();
    }
}
