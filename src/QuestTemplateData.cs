public partial class QuestTemplateData
{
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
    /// <summary>
    /// The arena fields are meaningful only for arena quests.
    /// </summary>
    public string ArenaMapId;
    public int ArenaWavesTotalEnemies;
    public QuestTemplateArenaTierData[] Tiers;
    public HeroData[] ArenaEnemiesHeroes;

    /// <summary>
    /// Setting this value rebuilds the waves at once, so assign it only after the other template
    /// data is ready.
    /// </summary>
    public int ArenaEnemyLevelPoints
    {
        set
        {
            // The field is stored before GenerateWaves runs, so the generator reads the new value.
            this.arenaEnemyLevelPoints = value;
            this.GenerateWaves();
        }
    }

    /// <summary>
    /// Assigning waves regenerates the enemy heroes, so ArenaEnemiesHeroes gets overwritten on
    /// every set.
    /// </summary>
    public EnemiesWave[] ArenaWaves
    {
        set
        {
            // The waves are stored before GenerateEnemies runs, for the same reason.
            this.arenaWaves = value;
            this.GenerateEnemies();
        }
    }

    private int arenaEnemyLevelPoints;
    private EnemiesWave[] arenaWaves;

    public void GoQuestScreen(bool playLastBattleWonAnimation)
    {

    }

    private void GenerateWaves()
    {
    }

    private void GenerateEnemies()
    {
    }
}
