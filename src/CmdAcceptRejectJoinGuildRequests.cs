/*
 * Answers a guild officer's batch of replies to join requests. The caller's rank is checked first,
 * then each accepted id is joined if still eligible, then each rejected id has its request
 * cancelled. The answer holds the member records of those who joined.
 */
using System.Collections.Generic;

/// <summary>
/// The owner or an admin answers join requests: an accepted applicant becomes a member when the guild
/// still has a place for it, a rejected one's request is dropped. Answers the new members.
/// </summary>
public class CmdAcceptRejectJoinGuildRequests : GuildCommand
{
    public string[] AcceptPlayerIds;
    public string[] RejectPlayerIds;

    public CmdAcceptRejectJoinGuildRequests(string playerId, string[] acceptPlayerIds, string[] rejectPlayerIds) : base("CmdAcceptRejectJoinGuildRequests")
    {
        PlayerId = playerId;
        // Null lists become empty arrays, so Execute's loops just run zero times.
        AcceptPlayerIds = acceptPlayerIds ?? new string[0];
        RejectPlayerIds = rejectPlayerIds ?? new string[0];
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        GuildData guild;
        GuildMemberData member = Member(player, out guild);
        // Only members ranked above Normal may answer, and a caller with no guild membership also
        // fails.
        if (member == null || member.MemberType == GuildMemberType.Normal)
            return Answer(false, null);
        List<GuildMemberData> accepted = new List<GuildMemberData>();
        foreach (string playerId in AcceptPlayerIds)
        {
            PlayerData applicant = DataCache.GetPlayerData(playerId);
            // An id with no saved player or no pending request in this guild is skipped without
            // error, and JoinStatus is checked against the guild's own mode.
            if (applicant != null && guild.PendingJoinGuildRequests.Exists(r => r.playerId == playerId) && JoinStatus(applicant, guild, guild.Mode) == GuildJoinStatus.Accepted)
            {
                Join(applicant, guild, GuildMemberType.Normal);
                // The record is looked up after Join so that the answer carries what Join stored.
                accepted.Add(guild.Members.Find(m => m.PlayerId == playerId));
            }
        }
        foreach (string playerId in RejectPlayerIds)
        {
            PlayerData applicant = DataCache.GetPlayerData(playerId);
            if (applicant != null && guild.PendingJoinGuildRequests.Exists(r => r.playerId == playerId))
            {
                // Cancelling changes the applicant's data, so it is saved straight away.
                CancelRequest(applicant);
                DataCache.SetPlayerData(applicant);
            }
        }
        return Answer(true, accepted.ToArray());
    }
}
