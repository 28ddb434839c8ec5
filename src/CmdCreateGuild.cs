/*
 * The public constructor passes its own command name to a protected one, which derived commands
 * can call with another name. SetInfo copies the name, description, logo, mode and honor minimum
 * onto a guild. Execute uses it on a fresh guild before the founder joins.
 */
using System;

/// <summary>
/// A guild founded by a player without one, for the gold it costs; its founder is its owner.
/// </summary>
public class CmdCreateGuild : GuildCommand
{
    public string GuildName;
    public string Description;
    public string Logo;
    public GuildMode Mode;
    public int MinimumHonorPoints;

    public CmdCreateGuild(string playerId, string name, string description, string logo, GuildMode mode, int minimumHonorPoints) : this("CmdCreateGuild", playerId, name, description, logo, mode, minimumHonorPoints)
    {
    }

    protected CmdCreateGuild(string command, string playerId, string name, string description, string logo, GuildMode mode, int minimumHonorPoints) : base(command)
    {
        PlayerId = playerId;
        GuildName = name;
        Description = description;
        Logo = logo;
        Mode = mode;
        MinimumHonorPoints = minimumHonorPoints;
    }

    protected void SetInfo(GuildData guild)
    {
        guild.Name = GuildName;
        guild.Description = Description;
        guild.Logo = Logo;
        guild.Mode = Mode;
        guild.MinimumHonorPoints = MinimumHonorPoints;
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        // Refused for a player who already has a guild id or has less gold than
        // CreateGuildCostGold; exactly that much gold is enough.
        if (player.GuildId != null || player.Gold < GameConstants.CreateGuildCostGold)
            return Answer(false, null);
        GuildData guild = new GuildData();
        // The id is a new Guid in "N" format: 32 hex digits, no dashes.
        guild.Id = Guid.NewGuid().ToString("N");
        SetInfo(guild);
        player.CreateGuild();
        Join(player, guild, GuildMemberType.Owner);
        return Answer(true, guild);
    }
}
