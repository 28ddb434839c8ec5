/*
 * Extends the shared battle data with the multiplayer side: both players' honor and its change,
 * the enemy's squad, name and level, and the map. The log keeps the battles, the ids of the new
 * ones and the opponents that can be revenged in three arrays.
 */
using System.Linq;

public class MultiplayerBattleData : BattleData
{
    private const string SLOT_RESOURCE_NAME = "Recordings/slot-{0}";

    public int playerHonorPoints;
    public int enemyHonorPoints;
    public SquadData enemySquadData;
    public string mapId;
    public int playerDeltaHonorPoints;
    public int enemyDeltaHonorPoints;
    public int masterListUniqueIdentifier;
    public string enemyName;
    public string OpponentUserId;
    public int OpponentLevel;
    public BattleMode OpponentBattleMode;
    public override string EnemyName { get { return enemyName; } }
    public override SquadData EnemySquadData { get { return enemySquadData; } }
}

public class MultiplayerBattleLogData
{
  public MultiplayerBattleData[] battles;
  public string[] newBattleIds;
  public string[] revengeOpponentIds;

  /// <summary>
  /// The battle is revenged on the player whose squad fought it.
  /// </summary>
  public void AddNewBattle(MultiplayerBattleData battleData)
  {
    // A null array counts as empty; each call builds new arrays one element longer, so all three
    // stay in step as long as only this method adds to them.
    battles = (battles ?? new MultiplayerBattleData[0]).Append(battleData).ToArray();
    newBattleIds = (newBattleIds ?? new string[0]).Append(battleData.battleId).ToArray();
    revengeOpponentIds = (revengeOpponentIds ?? new string[0]).Append(battleData.playerSquadData.PlayerId).ToArray();
  }
}
