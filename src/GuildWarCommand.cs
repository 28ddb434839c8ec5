using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A guild war request of the player PlayerId. Each runs the war forward by time first: a war waits for
/// a ready guild through its preparation and then meets a guild of bots, and at the end of its war time
/// the guild with more points wins and is paid.
/// </summary>
public class GuildWarCommand : GuildCommand
{
    public GuildWarCommand(string name) : base(name)
    {
    }

    /// <summary>
    /// The war of the player's guild, brought up to now; null when it has none.
    /// </summary>
    protected static GuildWarData War(PlayerData player, out GuildData guild)
    {
        GuildMemberData member = Member(player, out guild);
        GuildWarData war = (member != null) ? guild.ActiveWarData : null;
        if (war == null)
            return null;
        if (war.State == GuildWarState.Preparation && war.StateEndTime <= Now)
        {
            if (war.Guild2Id == null)
                Pair(war, CreateBotGuild(guild));
            war.State = GuildWarState.War;
            war.StateEndTime += GuildWarData.WAR_TIME;
        }
        if (war.State == GuildWarState.War && war.StateEndTime <= Now)
            End(war);
        war.LastUpdateTime = Now;
        Save(war);
        return war;
    }

    protected static void Pair(GuildWarData war, GuildData opponent)
    {
        war.Guild2Id = opponent.Id;
        war.Guild2Members = Members(opponent);
        opponent.ActiveWarId = war.Id;
        opponent.ActiveWarData = war;
    }

    protected static List<GuildWarMemberData> Members(GuildData guild)
    {
        return guild.Members.ConvertAll(member => new GuildWarMemberData { PlayerId = member.PlayerId, Name = member.Name, HonorPoints = member.HonorPoints,
            Squad = DataCache.GetPlayerData(member.PlayerId).Squad, BattleResults = new List<GuildWarAttackData>() });
    }

    protected static void Save(GuildWarData war)
    {
        foreach (string guildId in new string[] { war.Guild1Id, war.Guild2Id })
        {
            GuildData guild = DataCache.GetGuildData(guildId);
            if (guild != null)
            {
                guild.ActiveWarData = war;
                DataCache.SetGuildData(guild);
            }
        }
    }

    /// <summary>
    /// A guild of bots, one a member of the guild, with squads at their honor.
    /// </summary>
    private static GuildData CreateBotGuild(GuildData guild)
    {
        GuildData bots = new GuildData { Id = "guildBots" + System.Guid.NewGuid().ToString("N"), Name = "Bots of " + guild.Name, Logo = guild.Logo };
        for (int i = 0; i < guild.Members.Count; i++)
        {
            PlayerData bot = new PlayerData { PlayerId = bots.Id + "_" + i, Name = "Bot " + (i + 1), HonorPoints = guild.Members[i].HonorPoints };
            bot.Squad = DataCache.DummyHeroesGenerator.CreateRandomHeroes(3, 150 + bot.HonorPoints);
            bot.Squad.PlayerId = bot.PlayerId;
            bot.Squad.Name = bot.Name;
            DataCache.SetPlayerData(bot);
            bots.AddMember(new GuildMemberData { PlayerId = bot.PlayerId, Name = bot.Name, HonorPoints = bot.HonorPoints, MemberType = GuildMemberType.Normal });
        }
        DataCache.SetGuildData(bots);
        return bots;
    }

    private static void End(GuildWarData war)
    {
        war.State = GuildWarState.End;
        war.Result = new GuildWarResultData { Guild1Score = Score(war.Guild1Members), Guild2Score = Score(war.Guild2Members) };
        if (war.Result.Guild1Score != war.Result.Guild2Score)
        {
            bool first = war.Result.Guild1Score > war.Result.Guild2Score;
            war.Result.GuildIdWinner = first ? war.Guild1Id : war.Guild2Id;
            if (first)
                war.Result.Guild1WonCurrency = GuildWarData.WON_CURRENCY;
            else
                war.Result.Guild2WonCurrency = GuildWarData.WON_CURRENCY;
            GuildData winner = DataCache.GetGuildData(war.Result.GuildIdWinner);
            GuildData loser = DataCache.GetGuildData(first ? war.Guild2Id : war.Guild1Id);
            winner.AddCurrency(GuildWarData.WON_CURRENCY);
            winner.WarsWon++;
            loser.WarsLost++;
        }
    }

    /// <summary>
    /// A point for each opponent a member has beaten, however often.
    /// </summary>
    private static int Score(List<GuildWarMemberData> members)
    {
        int score = 0;
        foreach (GuildWarMemberData member in members)
            score += member.BattleResults.FindAll(attack => attack.Result == BattleResultDataType.PlayerWon).ConvertAll(attack => attack.OpponentPlayerId).Distinct().Count();
        return score;
    }
}
