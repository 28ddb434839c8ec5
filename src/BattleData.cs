/*
 * Abstract base for a battle: its id, random seed, time, the player's squad, user events and
 * result. Subclasses must name the enemy and may supply the enemy squad, which is null unless
 * overridden.
 */
using System.Collections;

public abstract class  BattleData
{
    public string battleId;
    public int seed;
    public int battleTime;

    public SquadData playerSquadData;
    public BattleUserEventData[] userEvents;
    public BattleResultData result;
    public abstract string EnemyName { get; }
    public virtual SquadData EnemySquadData { get { return null; } }
	
    protected BattleData()
    { }
	
    public static void SetBattleDataFromJson(BattleData battleConfig, Hashtable ht)
    { }
	
    public void SetBattleDataToJson(Hashtable jsonObj)
    {
    }
}
