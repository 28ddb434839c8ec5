using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GuildTests
{
    static GameManager game;

    static PlayerData LogIn(string playerId = null)
    {
        if (playerId != null)
            PlayerPrefs.SetString("playerId", playerId);
        game = StartTests.Start(playerId == null);
        StartTests.LogIn();
        return game.LoginData.playerData;
    }

    static GuildData Create(GuildMode mode)
    {
        return EconomyTests.Answer<GuildData>(done => GameServer.Instance.CreateGuild("Guild " + Guid.NewGuid().ToString("N"), "", "logo2", mode, 0, GameServer.Instance.ServerTime, done));
    }

    [Fact]
    public void GuildCreatedByOnePlayerIsListedAndJoinedByAnotherWhoShowsAmongItsMembers()
    {
        PlayerData owner = LogIn();
        GuildData created = Create(GuildMode.Open);
        Assert.Equal(1000 - GameConstants.CreateGuildCostGold, owner.Gold);
        Assert.Equal(created.Id, owner.GuildId);
        Assert.Equal(GuildMemberType.Owner, created.Members[0].MemberType);

        PlayerData player = LogIn();
        List<GuildData> found = EconomyTests.Answer<List<GuildData>>(done => GameServer.Instance.ListGuilds(created.Name.Substring(6).ToUpper(), done));
        Assert.Equal(created.Id, Assert.Single(found).Id);
        JoinGuildResponse joined = EconomyTests.Answer<JoinGuildResponse>(done => GameServer.Instance.JoinGuild(created.Id, GameServer.Instance.ServerTime, done));
        Assert.Equal(GuildJoinStatus.Accepted, joined.joinStatus);
        Assert.Same(joined.guild, player.GuildData);
        GuildData read = EconomyTests.Answer<GuildData>(done => GameServer.Instance.ReadGuild(created.Id, done));
        Assert.Equal(new[] { owner.PlayerId, player.PlayerId }, read.Members.ConvertAll(member => member.PlayerId));
    }

    [Fact]
    public void RequestToAnInvitationOnlyGuildWaitsAndIsGoneWhenCancelled()
    {
        LogIn();
        GuildData guild = Create(GuildMode.InvitationOnly);
        PlayerData player = LogIn();
        Assert.Equal(GuildJoinStatus.InvalidMode, EconomyTests.Answer<JoinGuildResponse>(done => GameServer.Instance.JoinGuild(guild.Id, 0, done)).joinStatus);
        RequestJoinGuildResponse requested = EconomyTests.Answer<RequestJoinGuildResponse>(done => GameServer.Instance.RequestJoinGuild(guild.Id, 0, done));
        guild = DataCache.GetGuildData(guild.Id);
        Assert.Same(requested.pendingRequest, player.PendingJoinGuildRequest);
        Assert.Equal(player.PlayerId, Assert.Single(guild.PendingJoinGuildRequests).playerId);
        Assert.Null(player.GuildId);

        Assert.True(FortressTests.Answer(done => GameServer.Instance.CancelRequestJoinGuild(done)));
        Assert.Null(player.PendingJoinGuildRequest);
        Assert.Empty(guild.PendingJoinGuildRequests);
        Assert.False(FortressTests.Answer(done => GameServer.Instance.CancelRequestJoinGuild(done)));
    }

    [Fact]
    public void InvitationReachesThePlayerAtLoginAndAcceptedMakesItAMemberWhileRejectedDropsIt()
    {
        string playerId = LogIn().PlayerId;
        LogIn();
        GuildData rejected = Create(GuildMode.Closed);
        LogIn();
        GuildData accepted = Create(GuildMode.Closed);
        foreach (GuildData guild in new[] { DataCache.GetGuildData(rejected.Id), accepted })
        {
            guild.PendingInviteGuildRequests.Add(new PendingInviteGuildRequestData { guildId = guild.Id, playerId = playerId, expirationTime = GameServer.Instance.ServerTime + 60 });
            DataCache.SetGuildData(guild);
        }

        PlayerData player = LogIn(playerId);
        PlayerNotificationData[] invitations = game.LoginData.activeNotifications;
        Assert.Equal(2, invitations.Length);
        PlayerNotificationData invitation = Array.Find(invitations, notification => notification.Guild.id == rejected.Id);
        Assert.Null(EconomyTests.Answer<PlayerNotificationResponseData>(done => GameServer.Instance.ProcessNotification(invitation, PlayerNotificationRequestType.REJECT, 0, done)).guildData);
        Assert.Null(player.GuildId);
        invitation = Array.Find(invitations, notification => notification.Guild.id == accepted.Id);
        PlayerNotificationResponseData response = EconomyTests.Answer<PlayerNotificationResponseData>(done => GameServer.Instance.ProcessNotification(invitation, PlayerNotificationRequestType.ACCEPT, 0, done));
        Assert.Equal(accepted.Id, player.GuildId);
        Assert.Contains(response.guildData.Members, member => member.PlayerId == playerId);
        Assert.Empty(DataCache.GetNotifications(playerId));
    }

    [Fact]
    public void LeavingEmptiesThePlayersGuildAndTheLastToLeaveEndsIt()
    {
        PlayerData owner = LogIn();
        GuildData guild = Create(GuildMode.Open);
        Assert.True(FortressTests.Answer(done => GameServer.Instance.LeaveGuild(done)));
        Assert.Null(owner.GuildId);
        Assert.Null(owner.GuildData);
        Assert.Empty(guild.Members);
        Assert.Null(DataCache.GetGuildData(guild.Id));
        Assert.False(FortressTests.Answer(done => GameServer.Instance.LeaveGuild(done)));
    }

    [Fact]
    public void CreatingWithoutTheGoldIsRefused()
    {
        PlayerData player = LogIn();
        player.Gold = GameConstants.CreateGuildCostGold - 1;
        Assert.Null(Create(GuildMode.Open));
        Assert.Null(player.GuildId);
        Assert.Equal(GameConstants.CreateGuildCostGold - 1, player.Gold);
    }
}
