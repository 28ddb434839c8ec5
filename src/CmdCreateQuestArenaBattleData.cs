/*
 * Offline quest-arena battle. ExecuteBattle ties QuestId to the running quest and spends one point
 * of the energy its template names. It leaves the QuestArenaBattleData in userData, while the
 * response itself carries no parameters.
 */
using UnityEngine;

public class CmdCreateQuestArenaBattleData : GameServerCommand
{
    public string PlayerId;
    public string QuestId;
    public int BattleTime;

    public CmdCreateQuestArenaBattleData() : base("CmdCreateQuestArenaBattleData")
    {
    }

    /// <summary>
    /// The offline backend's battle of the running quest, for a point of the energy the quest names and
    /// with a squad that meets its requirement; the enemies are the arena's heroes.
    /// </summary>
    public GameServerCommandResponse ExecuteBattle()
    {
        // Server time comes from realtimeSinceStartup through ConvertToUnixSecondsUTC; it is used
        // for both energy refreshes and for the spend.
        int serverTime = Time.realtimeSinceStartup.ConvertToUnixSecondsUTC();
        PlayerData player = DataCache.GetPlayerData(PlayerId);
        QuestData quest = DataCache.GetRunningQuest();
        QuestTemplateData template = (quest != null && quest.Id == QuestId) ? quest.Template : null;
        // Any energy type other than SinglePlayer draws on multiplayer energy.
        bool singlePlayer = template != null && template.UseEnegyType == QuestUseEnergyType.SinglePlayer;
        // Both energies are brought up to serverTime before the needed one is read.
        player.UpdateSinglePlayerEnergy(serverTime);
        player.UpdateMultiplayerEnergy(serverTime);
        int energy = singlePlayer ? player.SpEnergy : player.MpEnergy;
        // Example: a single-player quest with SpEnergy 3 leaves 2. With 0 energy, no template, or
        // an unmet first requirement, the response is an Error saying "No quest battle" and the
        // player is not saved.
        if (template == null || energy <= 0 || !QuestTemplateData.IsRequirementMet(player.Squad, template.RequirementType1, template.RequirementFilter1, template.RequirementId1, template.RequirementAmount1))
        {
            GameServerCommandResponse refused = new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Error, null);
            refused.SetError("No quest battle");
            return refused;
        }
        if (singlePlayer)
        {
            player.SetSinglePlayerEnergy(energy - 1, serverTime);
        }
        else
        {
            player.SetMultiplayerEnergy(energy - 1, serverTime);
        }
        DataCache.SetPlayerData(player);

        QuestArenaBattleData battle = new QuestArenaBattleData();
        battle.seed = Random.Range(0, int.MaxValue);
        battle.battleTime = BattleTime;
        battle.playerSquadData = player.Squad;
        battle.questId = QuestId;
        battle.wonPlayCount = player.QuestProgress.GetWonCount(QuestId);
        battle.template = template;
        battle.enemySquadData = new SquadData();
        foreach (HeroData enemy in template.ArenaEnemiesHeroes)
        {
            // Each arena enemy hero is added under its own Id, with its avatar, quality and level.
            battle.enemySquadData.SetHeroData(enemy.Id, enemy.AvatarId, enemy.Quality, enemy.Level, "", "", "");
        }
        userData = battle;
        return new GameServerCommandResponse(Id, GameServerCommandResponseStatus.Ok, null);
    }
}
