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

    static void Touch(string path)
    {
        Control.Touch(Control.Find(path), 0.1f);
        Control.Wait(1.2f, 0.1f);
    }

    static string Text(string path)
    {
        return Control.Find(path).GetComponent<GUI3DText>().Text;
    }

    [Fact]
    public void FortressHeroesGuildCreatesANamedGuildWithTheChosenLogoShowsItsInfoAndTopBarAndLeavesItOnceConfirmed()
    {
        LogIn();
        Touch("FortressView/HeroesGuild");
        Assert.Equal(GameConstants.CreateGuildCostGold.ToString(), Text("HeroesGuild/SelectAction/Create/Cost"));
        Touch("HeroesGuild/SelectAction/Logo");
        Touch("SelectGuildImage/List/logo3");
        Touch("HeroesGuild/SelectAction/Name");
        Control.Type("Knights");
        Touch("HeroesGuild/SelectAction/Create");
        Assert.False(Control.Find("HeroesGuild/SelectAction").activeSelf);
        Assert.Equal("Knights", Text("HeroesGuild/Info/Name"));
        Assert.Equal("logo3", Text("HeroesGuild/Info/Logo"));
        Assert.True(Control.Find("HeroesGuild/Info/Recruits").activeSelf);
        Assert.Equal("1/20", Text("GuildTopBar/TopBar/Members"));

        Touch("HeroesGuild/Info/View");
        Assert.Equal("Knights", Text("GuildInformationPopup/Guild/Name"));
        Touch("GuildInformationPopup/Ok");
        Touch("HeroesGuild/Info/Leave");
        Touch("GuildLeaveConfirmationPopup/Leave");
        Assert.Null(game.LoginData.playerData.GuildData);
        Assert.True(Control.Find("HeroesGuild/SelectAction").activeSelf);
        Assert.False(Control.Find("GuildTopBar/TopBar").activeSelf);
    }

    [Fact]
    public void JoinGuildScreenAsksAnInvitationOnlyGuildShowingTheRequestUntilCancelledAndJoinsAnOpenOne()
    {
        LogIn();
        GuildData asked = Create(GuildMode.InvitationOnly);
        LogIn();
        GuildData open = Create(GuildMode.Open);
        PlayerData player = LogIn();
        Touch("FortressView/HeroesGuild");
        Touch("HeroesGuild/SelectAction/Join");
        Touch("JoinGuild/Search");
        Control.Type(asked.Name);
        Touch("JoinGuild/SearchButton");
        SelectGuildButton row = Assert.Single(Control.Find("JoinGuild/List").GetComponentsInChildren<SelectGuildButton>());
        Assert.True(row.requestText.gameObject.activeSelf);
        Control.Touch(row.gameObject, 0.1f);
        Control.Wait(2.4f, 0.1f);
        Assert.Equal(asked.Name, Text("PendingJoinGuildRequestPopup/Guild/Name"));
        Touch("PendingJoinGuildRequestPopup/Cancel");
        Assert.Null(player.PendingJoinGuildRequest);
        Assert.True(Control.Find("HeroesGuild/SelectAction").activeSelf);

        Touch("HeroesGuild/SelectAction/Join");
        Control.Find("JoinGuild/Search").GetComponent<GUI3DTextInput>().Text = open.Name;
        Touch("JoinGuild/SearchButton");
        Control.Touch(Control.Find("JoinGuild/List").GetComponentInChildren<SelectGuildButton>().gameObject, 0.1f);
        Control.Wait(1.2f, 0.1f);
        Assert.Equal(open.Id, player.GuildId);
        Assert.Equal(open.Name, Text("HeroesGuild/Info/Name"));
        Assert.False(Control.Find("HeroesGuild/Info/Recruits").activeSelf);
    }

    [Fact]
    public void InvitationsScreenListsTheInvitationsAndAcceptingOneShowsTheGuild()
    {
        string playerId = LogIn().PlayerId;
        LogIn();
        GuildData guild = Create(GuildMode.Closed);
        guild.PendingInviteGuildRequests.Add(new PendingInviteGuildRequestData { guildId = guild.Id, playerId = playerId, expirationTime = GameServer.Instance.ServerTime + 60 });
        DataCache.SetGuildData(guild);
        LogIn(playerId);
        Touch("FortressView/HeroesGuild");
        Assert.Equal("1", Text("HeroesGuild/SelectAction/View/Invitations"));
        Touch("HeroesGuild/SelectAction/View");
        Assert.False(Control.Find("GuildPendingInviteRequests/Request").activeSelf);
        Assert.Equal(guild.Name, Text("GuildPendingInviteRequests/List/Invite(Clone)/Name"));
        Touch("GuildPendingInviteRequests/List/Invite(Clone)/Accept");
        Assert.Equal(guild.Id, game.LoginData.playerData.GuildId);
        Assert.Empty(game.LoginData.activeNotifications);
        Assert.Equal(guild.Name, Text("HeroesGuild/Info/Name"));
    }
}

