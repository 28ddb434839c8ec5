/// <summary>
/// Starts a guild-war battle. It checks both members, locks the opponent for BattleTime, and saves
/// the war and the caller. It then answers with a battle holding clones of both squads on the war
/// map.
/// </summary>
public class CmdCreateGuildBattleData : GuildWarCommand
{
    public string OpponentId;
    public int BattleTime;

    public CmdCreateGuildBattleData() : base("CmdCreateGuildBattleData")
    {
    }

    /// <summary>
    /// While the war runs, a member with attacks left fights an opponent member no one else is fighting.
    /// </summary>
    public override GameServerCommandResponse Execute(PlayerData player)
    {
        GuildData guild;
        GuildWarData war = War(player, out guild);
        // Both lookups tolerate a null war, so every check can sit in one condition; the caller is
        // sought in Members(guild.Id, true), and OpponentId in Members(guild.Id, false).
        GuildWarMemberData attacker = (war != null) ? war.Members(guild.Id, true).Find(m => m.PlayerId == player.PlayerId) : null;
        GuildWarMemberData opponent = (war != null) ? war.Members(guild.Id, false).Find(m => m.PlayerId == OpponentId) : null;
        if (war == null || war.State != GuildWarState.War || attacker == null || opponent == null || attacker.BattleResults.Count >= GuildWarMemberData.MAX_ATTACKS
            || opponent.UnderAttackUntilTime > Now)
            return Answer(false, null);
        // Example: Now 1000 and BattleTime 180 lock the opponent until 1180; at Now 1180 the lock
        // no longer refuses.
        opponent.UnderAttackUntilTime = Now + BattleTime;
        Save(war);
        player.Squad.RemoveExpiredBoosts(Now);
        player.Squad.PlayerId = player.PlayerId;
        DataCache.SetPlayerData(player);

        GuildBattleData battle = new GuildBattleData();
        battle.battleId = System.Guid.NewGuid().ToString("N");
        // Unity's int Range excludes its maximum, so the seed runs from 0 to int.MaxValue - 1.
        battle.seed = UnityEngine.Random.Range(0, int.MaxValue);
        battle.battleTime = BattleTime;
        battle.mapId = GuildWarData.MAP_ID;
        battle.playerSquadData = (SquadData)player.Squad.Clone();
        // The opponent must have saved player data; its squad clone is renamed to the war member's
        // name.
        battle.enemySquadData = (SquadData)DataCache.GetPlayerData(OpponentId).Squad.Clone();
        battle.enemySquadData.PlayerId = OpponentId;
        battle.enemySquadData.Name = opponent.Name;
        return Answer(true, battle);
    }
}
