/// <summary>
/// A quest arena battle with its quest, template and enemy squad, which has no name;
/// QuestArenaUpdateResultData carries its prizes.
/// </summary>
public class QuestArenaBattleData : BattleData
{
    public string questId;
    public int wonPlayCount;
    public QuestTemplateData template;
    public SquadData enemySquadData;
    public override string EnemyName { get { return null; } }
    public override SquadData EnemySquadData { get { return enemySquadData; } }
}

public class QuestArenaUpdateResultData
{
    public PrizeData[] prizes;
    public PrizeData unlockedPrize;
}
