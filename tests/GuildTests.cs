/*
 * Shared login, guild creation and screen helpers for the guild tests, together with tests of
 * creating, finding, joining, leaving and answering invitations to a guild. LogIn either starts a
 * new player or resumes one by id and stores the running game in the static field the other test
 * classes read. Create makes a uniquely named guild through GameServer for whoever logged in last.
 * Touch and Text act on and read screen objects by path, and Touch always waits for the screen to
 * settle before the next step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GuildTests
{
    /// <summary>
    /// Only the game from the latest LogIn; it is replaced on every call, so earlier references go
    /// stale.
    /// </summary>
    internal static GameManager game;

    /// <summary>
    /// With an id, the id is stored under the "playerId" preference and the saved player is
    /// resumed; without one, Start gets true, which the tests use to get a different new player on
    /// every call.
    /// </summary>
    internal static PlayerData LogIn(string playerId = null)
    {
        if (playerId != null)
            PlayerPrefs.SetString("playerId", playerId);
        game = StartTests.Start(playerId == null);
        StartTests.LogIn();
        return game.LoginData.playerData;
    }

    internal static GuildData Create(GuildMode mode)
    {
        // The name is "Guild " plus a 32-character hex GUID, so names never clash between tests
        // and a search on the hex part finds exactly one guild. Create returns null when the
        // server refuses.
        return EconomyTests.Answer<GuildData>(done => GameServer.Instance.CreateGuild("Guild " + Guid.NewGuid().ToString("N"), "", "logo2", mode, 0, GameServer.Instance.ServerTime, done));
    }

    internal static void Touch(string path)
    {
        // Every touch is followed by a 1.2 second wait in 0.1 second steps, so screens opened by
        // the touch exist before the next Find.
        Control.Touch(Control.Find(path), 0.1f);
        Control.Wait(1.2f, 0.1f);
    }

    internal static string Text(string path)
    {
        return Control.Find(path).GetComponent<GUI3DText>().Text;
    }

    // The row the guild list shows for the search text.
    static SelectGuildButton Search(string text)
    {
        // Sets the input's text directly instead of typing, then runs the search; Assert.Single
        // fails unless exactly one guild matches.
        Control.Find("JoinGuild/Search").GetComponent<GUI3DTextInput>().Text = text;
        Touch("JoinGuild/SearchButton");
        return Assert.Single(Control.Find("JoinGuild/List").GetComponentsInChildren<SelectGuildButton>());
    }

    [Fact]
    public void FortressHeroesGuildCreatesANamedGuildWithTheChosenLogoAndItsMemberSeesItsInfoAndTopBarUntilLeavingIt()
    {
        PlayerData player = LogIn();
        Touch("FortressView/HeroesGuild");
        // The creation screen shows the price from GameConstants before the guild is made.
        Assert.Equal(GameConstants.CreateGuildCostGold.ToString(), Text("HeroesGuild/SelectAction/Create/Cost"));
        Touch("HeroesGuild/SelectAction/Logo");
        Touch("SelectGuildImage/List/logo3");
        Touch("HeroesGuild/SelectAction/Name");
        Control.Type("Knights");
        Touch("HeroesGuild/SelectAction/Create");
        GuildData guild = player.GuildData;
        // The asserts assume a new player starts with 1000 gold, so the balance drops by exactly
        // the creation cost.
        Assert.Equal(1000 - GameConstants.CreateGuildCostGold, player.Gold);
        Assert.Equal(GuildMemberType.Owner, Assert.Single(guild.Members).MemberType);
        Assert.Equal("Knights", Text("HeroesGuild/Info/Name"));
        Assert.Equal("logo3", Text("HeroesGuild/Info/Logo"));
        // The Recruits button is shown to the owner; a normal member does not see it.
        Assert.True(Control.Find("HeroesGuild/Info/Recruits").activeSelf);
        // A new guild holds one member of a twenty-member limit.
        Assert.Equal("1/20", Text("GuildTopBar/TopBar/Members"));
        Touch("HeroesGuild/Info/View");
        Assert.Equal("Knights", Text("GuildInformationPopup/Guild/Name"));
        Touch("GuildInformationPopup/Ok");

        Touch("HeroesGuild/Info/Leave");
        Touch("GuildLeaveConfirmationPopup/Leave");
        Assert.Null(player.GuildId);
        Assert.Null(player.GuildData);
        // The owner was the only member, so leaving deletes the guild from the cache and the
        // screen returns to the choice of creating or joining.
        Assert.Null(DataCache.GetGuildData(guild.Id));
        Assert.True(Control.Find("HeroesGuild/SelectAction").activeSelf);
        Assert.False(Control.Find("GuildTopBar/TopBar").activeSelf);
    }

    [Fact]
    public void AnotherPlayerFindsTheGuildsAsksOneByInvitationUntilCancellingAndJoinsAnOpenOneAmongItsMembers()
    {
        LogIn();
        GuildData asked = Create(GuildMode.InvitationOnly);
        // Each LogIn makes a new player, so the two guilds have different owners and the third
        // player belongs to neither.
        string ownerId = LogIn().PlayerId;
        GuildData open = Create(GuildMode.Open);
        PlayerData player = LogIn();
        Touch("FortressView/HeroesGuild");
        Touch("HeroesGuild/SelectAction/Join");
        // Drops the six-character "Guild " prefix and upper-cases the hex part, so the search must
        // match part of the name regardless of case.
        SelectGuildButton row = Search(asked.Name.Substring(6).ToUpper());
        // An invitation-only guild's row shows the request label instead of a plain join.
        Assert.True(row.requestText.gameObject.activeSelf);
        Control.Touch(row.gameObject, 0.1f);
        // The request takes longer than one settle, so the wait is doubled before its popup is
        // read.
        Control.Wait(2.4f, 0.1f);
        Assert.Equal(asked.Name, Text("PendingJoinGuildRequestPopup/Guild/Name"));
        // Re-read from the cache, since the guild object returned by Create does not carry the new
        // request.
        asked = DataCache.GetGuildData(asked.Id);
        Assert.Equal(player.PlayerId, Assert.Single(asked.PendingJoinGuildRequests).playerId);
        // Asking does not make the player a member.
        Assert.Null(player.GuildId);
        Touch("PendingJoinGuildRequestPopup/Cancel");
        Assert.Null(player.PendingJoinGuildRequest);
        Assert.Empty(asked.PendingJoinGuildRequests);

        Touch("HeroesGuild/SelectAction/Join");
        // An open guild admits the player as soon as its row is touched.
        Control.Touch(Search(open.Name).gameObject, 0.1f);
        Control.Wait(1.2f, 0.1f);
        Assert.Equal(open.Id, player.GuildId);
        // Members are listed in join order: the owner first, then the new player.
        Assert.Equal(new[] { ownerId, player.PlayerId }, player.GuildData.Members.ConvertAll(member => member.PlayerId));
        Assert.Equal(open.Name, Text("HeroesGuild/Info/Name"));
        Assert.False(Control.Find("HeroesGuild/Info/Recruits").activeSelf);
    }

    [Fact]
    public void InvitationsReachThePlayerAtLoginOnTheirScreenWhereARejectedOneGoesAndAnAcceptedOneMakesItAMember()
    {
        string playerId = LogIn().PlayerId;
        LogIn();
        GuildData rejected = Create(GuildMode.Closed);
        LogIn();
        GuildData accepted = Create(GuildMode.Closed);
        // Each guild gets an invitation for the first player, valid for 60 seconds of server time,
        // and is stored back in the cache.
        foreach (GuildData guild in new[] { DataCache.GetGuildData(rejected.Id), accepted })
        {
            guild.PendingInviteGuildRequests.Add(new PendingInviteGuildRequestData { guildId = guild.Id, playerId = playerId, expirationTime = GameServer.Instance.ServerTime + 60 });
            DataCache.SetGuildData(guild);
        }
        PlayerData player = LogIn(playerId);
        Touch("FortressView/HeroesGuild");
        // The count of invitations is shown before the list is opened.
        Assert.Equal("2", Text("HeroesGuild/SelectAction/View/Invitations"));
        Touch("HeroesGuild/SelectAction/View");
        // The request panel stays hidden until an invitation is picked from the list.
        Assert.False(Control.Find("GuildPendingInviteRequests/Request").activeSelf);
        foreach (GuildPendingInviteRequestButton row in Control.Find("GuildPendingInviteRequests/List").GetComponentsInChildren<GuildPendingInviteRequestButton>())
            if (row.nameText.Text == rejected.Name)
                Control.Touch(row.rejectButton.gameObject, 0.1f);
        Control.Wait(1.2f, 0.1f);
        // Rejecting does not make the player a member of anything.
        Assert.Null(player.GuildId);
        GuildPendingInviteRequestButton invitation = Assert.Single(Control.Find("GuildPendingInviteRequests/List").GetComponentsInChildren<GuildPendingInviteRequestButton>());
        Assert.Equal(accepted.Name, invitation.nameText.Text);
        Control.Touch(invitation.acceptButton.gameObject, 0.1f);
        Control.Wait(1.2f, 0.1f);
        Assert.Equal(accepted.Id, player.GuildId);
        Assert.Contains(player.GuildData.Members, member => member.PlayerId == playerId);
        // Accepting clears the login notifications both in the running game and in the cache.
        Assert.Empty(game.LoginData.activeNotifications);
        Assert.Empty(DataCache.GetNotifications(playerId));
        Assert.Equal(accepted.Name, Text("HeroesGuild/Info/Name"));
    }

    [Fact]
    public void RequestsOutsideTheRulesAreRefused()
    {
        LogIn();
        GuildData guild = Create(GuildMode.InvitationOnly);
        PlayerData player = LogIn();
        // An invitation-only guild refuses a direct join with InvalidMode instead of queuing a
        // request.
        Assert.Equal(GuildJoinStatus.InvalidMode, EconomyTests.Answer<JoinGuildResponse>(done => GameServer.Instance.JoinGuild(guild.Id, 0, done)).joinStatus);
        // Cancelling with no pending request and leaving with no guild are both refused.
        Assert.False(FortressTests.Answer(done => GameServer.Instance.CancelRequestJoinGuild(done)));
        Assert.False(FortressTests.Answer(done => GameServer.Instance.LeaveGuild(done)));
        // One gold short of the price, creation is refused and no gold is taken.
        player.Gold = GameConstants.CreateGuildCostGold - 1;
        Assert.Null(Create(GuildMode.Open));
        Assert.Null(player.GuildId);
        Assert.Equal(GameConstants.CreateGuildCostGold - 1, player.Gold);
    }
}
