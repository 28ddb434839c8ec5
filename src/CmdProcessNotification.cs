using System.Collections.Generic;

/// <summary>
/// The player's answers to its notifications. Its own notifications (DataCache keeps them) leave once
/// answered, a gift accepted paying its prize. The others are guild invitations, by the guild's id: either
/// answer drops the invitation, and an accepted one makes the player a member when the guild still has a
/// place for it.
/// </summary>
public class CmdProcessNotification : GuildCommand
{
    public List<PlayerNotificationRequestData> Requests;

    public CmdProcessNotification(string playerId, List<PlayerNotificationRequestData> requests) : base("CmdProcessNotification")
    {
        PlayerId = playerId;
        Requests = requests;
    }

    public override GameServerCommandResponse Execute(PlayerData player)
    {
        List<PlayerNotificationResponseData> responses = new List<PlayerNotificationResponseData>();
        foreach (PlayerNotificationRequestData request in Requests)
        {
            PlayerNotificationData notification = DataCache.RemoveNotification(player.PlayerId, request.NotificationId);
            if (notification != null)
            {
                responses.Add(new PlayerNotificationResponseData { id = notification.Id, prizeData = Claim(player, notification, request.ProcessMode) });
                continue;
            }
            GuildData guild = DataCache.GetGuildData(request.NotificationId);
            if (guild == null || guild.PendingInviteGuildRequests.RemoveAll(invite => invite.playerId == player.PlayerId) == 0)
                return Answer(false, null);
            PlayerNotificationResponseData response = new PlayerNotificationResponseData();
            response.id = request.NotificationId;
            if (request.ProcessMode == PlayerNotificationRequestType.ACCEPT && JoinStatus(player, guild, guild.Mode) == GuildJoinStatus.Accepted)
            {
                Join(player, guild, GuildMemberType.Normal);
                response.guildData = guild;
            }
            DataCache.SetGuildData(guild);
            responses.Add(response);
        }
        return Answer(true, responses);
    }

    private static PrizeData Claim(PlayerData player, PlayerNotificationData notification, PlayerNotificationRequestType processMode)
    {
        if (notification.NotificationType != PlayerNotificationType.GIFT || processMode != PlayerNotificationRequestType.ACCEPT)
            return null;
        PrizeData prize = PrizeData.Create((PrizeType)notification.Prize.PrizeType, notification.Prize.PrizeId, notification.Prize.PrizeAmount);
        player.AddPrize(prize);
        DataCache.SetPlayerData(player);
        return prize;
    }
}
