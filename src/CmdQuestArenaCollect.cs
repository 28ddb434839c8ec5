using System.Collections.Generic;

/// <summary>
/// The offline backend's collect of a quest arena battle, as CmdCampaignCollect is the campaign's: the
/// generated CmdUpdateQuestArenaBattleDataResult carries neither the player nor the battle.
/// </summary>
public class CmdQuestArenaCollect : GameServerCommand
{
    public string PlayerId;
    public QuestArenaBattleData BattleData;
    public BattleUserEventData[] UserEvents;

    public CmdQuestArenaCollect() : base("CmdQuestArenaCollect")
    {
    }

    /// <summary>
    /// The battle's result goes to the player; the gold it won, and the gems of a tier it reached,
    /// come back as prizes.
    /// </summary>
    public GameServerCommandResponse CreateResponse()
    {
        PlayerData player = DataCache.GetPlayerData(PlayerId);
        List<int> enemiesAlive = BattleData.result.enemyHeroesAliveIds;
        int gold = player.Gold;
        int gems = player.Gems;
        player.UpdateFromQuestArenaBattleResult(BattleData, BattleData.EnemySquadData.Heroes.FindAll(enemy => enemiesAlive != null && !enemiesAlive.Contains(enemy.Id)));
        DataCache.SetPlayerData(player);

        PrizeData goldPrize = new PrizeData();
        goldPrize.PrizeType = PrizeType.Gold;
        goldPrize.Amount = player.Gold - gold;
        PrizeData gemsPrize = new PrizeData();
        gemsPrize.PrizeType = PrizeType.Gems;
        gemsPrize.Amount = player.Gems - gems;
        QuestArenaUpdateResultData result = new QuestArenaUpdateResultData();
        result.prizes = (gemsPrize.Amount > 0) ? new PrizeData[] { goldPrize, gemsPrize } : new PrizeData[] { goldPrize };
        userData = result;
        return new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Ok, null);
    }
}
