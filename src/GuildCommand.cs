using UnityEngine;

/// <summary>
/// A guild request of the player PlayerId. The offline backend runs it with Execute over the guilds
/// DataCache keeps; a guild command it does not run answers null.
/// </summary>
public class GuildCommand : GameServerCommand
{
    public string PlayerId;

    public GuildCommand(string name) : base(name)
    {
    }

    public virtual GameServerCommandResponse Execute(PlayerData player)
    {
        return null;
    }

    protected GameServerCommandResponse Answer(bool ok, object result)
    {
        userData = result;
        return new GameServerCommandResponse(Id, ok ? GameServerCommandResponseStatus.Ok : GameServerCommandResponseStatus.Error, null);
    }

    protected static int Now
    {
        get { return Time.realtimeSinceStartup.ConvertToUnixSecondsUTC(); }
    }

    /// <summary>
    /// Accepted when a player without a guild may join this one (or ask to): the guild's mode, a place
    /// left and the honor it asks for.
    /// </summary>
    protected static GuildJoinStatus JoinStatus(PlayerData player, GuildData guild, GuildMode mode)
    {
        if (guild == null)
            return GuildJoinStatus.GuildDestroyed;
        if (guild.Mode != mode)
            return GuildJoinStatus.InvalidMode;
        if (player.GuildId != null || guild.Members.Count >= guild.MaxMembers || player.HonorPoints < guild.MinimumHonorPoints)
            return GuildJoinStatus.Rejected;
        return GuildJoinStatus.Accepted;
    }

    /// <summary>
    /// The player becomes a member with its honor, and its request to another guild is dropped.
    /// </summary>
    protected static void Join(PlayerData player, GuildData guild, GuildMemberType memberType)
    {
        CancelRequest(player);
        guild.AddMember(new GuildMemberData { PlayerId = player.PlayerId, Name = player.Name ?? player.PlayerId, HonorPoints = player.HonorPoints, MemberType = memberType });
        player.SetGuildId(guild.Id);
        player.GuildData = guild;
        DataCache.SetGuildData(guild);
        DataCache.SetPlayerData(player);
    }

    /// <summary>
    /// The player's place in its guild, null when it has none.
    /// </summary>
    protected static GuildMemberData Member(PlayerData player, out GuildData guild)
    {
        guild = DataCache.GetGuildData(player.GuildId);
        return FindMember(guild, player.PlayerId);
    }

    protected static GuildMemberData FindMember(GuildData guild, string playerId)
    {
        return (guild != null) ? guild.Members.Find(m => m.PlayerId == playerId) : null;
    }

    protected static void CancelRequest(PlayerData player)
    {
        GuildData guild = (player.PendingJoinGuildRequest != null) ? DataCache.GetGuildData(player.PendingJoinGuildRequest.guildId) : null;
        if (guild != null)
        {
            guild.PendingJoinGuildRequests.RemoveAll(request => request.playerId == player.PlayerId);
            DataCache.SetGuildData(guild);
        }
        player.SetPendingJoinGuildRequest(null);
    }
}
