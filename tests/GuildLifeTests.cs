/*
 * Drives guild membership, role, shop, upgrade and chat flows end to end, switching between
 * players with GuildTests.LogIn and acting either through screen touches or by calling GameServer
 * directly. The local helpers wrap the shared callback-waiting helpers of FortressTests and
 * EconomyTests, and Member and Rows read the cached guild data and the join-request list back for
 * assertions. Each test needs its players logged in the order it uses them, because GameServer
 * requests are made on behalf of whoever logged in last. The asserts read the same objects the
 * screens change, so a step that skips a wait may see stale values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GuildLifeTests
{
    /// <summary>
    /// Returns whatever FortressTests.Answer gives for a request that reports only success or
    /// failure.
    /// </summary>
    static bool Ok(Action<Action<bool>> request)
    {
        return FortressTests.Answer(request);
    }

    /// <summary>
    /// Returns the result EconomyTests.Answer gives for a request that reports success and a typed
    /// result; the tests treat null as a refusal.
    /// </summary>
    static T Answer<T>(Action<Action<bool, T>> request)
    {
        return EconomyTests.Answer(request);
    }

    /// <summary>
    /// Looks the player up in the cached copy of the guild, so it returns null once the player is
    /// removed or was never admitted.
    /// </summary>
    static GuildMemberData Member(string guildId, string playerId)
    {
        return DataCache.GetGuildData(guildId).Members.Find(member => member.PlayerId == playerId);
    }

    /// <summary>
    /// Holds only the pending join request rows currently instantiated under the list, so an empty
    /// array means every request was handled.
    /// </summary>
    static GuildPendingJoinRequestButton[] Rows()
    {
        return Control.Find("GuildPendingJoinRequests/List").GetComponentsInChildren<GuildPendingJoinRequestButton>();
    }

    [Fact]
    public void AnAcceptedApplicantBecomesAMemberAndARejectedOneDoesNot()
    {
        // The owner's id is kept so the test can log back in as the owner after the applicants
        // have logged in in between.
        string ownerId = GuildTests.LogIn().PlayerId;
        GuildData guild = GuildTests.Create(GuildMode.InvitationOnly);
        string[] applicants = new string[2];
        for (int i = 0; i < 2; i++)
        {
            applicants[i] = GuildTests.LogIn().PlayerId;
            // Each request is sent right after its applicant logs in, so it is made on that
            // applicant's behalf.
            Answer<RequestJoinGuildResponse>(done => GameServer.Instance.RequestJoinGuild(guild.Id, 0, done));
        }
        GuildTests.LogIn(ownerId);
        GuildTests.Touch("FortressView/HeroesGuild");
        GuildTests.Touch("HeroesGuild/Info/Recruits");
        // Picks the row by the shown name, since the list order is not asserted; the touch opens
        // that applicant's squad popup.
        Control.Touch(Array.Find(Rows(), row => row.nameText.Text == applicants[0]).viewButton.gameObject, 0.1f);
        Control.Wait(1.2f, 0.1f);
        Assert.Equal(applicants[0], GuildTests.Text("GuildSquadPopup/Data/Name"));
        GuildTests.Touch("GuildSquadPopup/Accept");
        // After the accept only the second applicant's row may remain, and Assert.Single fails if
        // the accepted row is still listed.
        Control.Touch(Assert.Single(Rows()).rejectButton.gameObject, 0.1f);
        Control.Wait(1.2f, 0.1f);
        Assert.Empty(Rows());
        Assert.Equal(GuildMemberType.Normal, Member(guild.Id, applicants[0]).MemberType);
        Assert.Equal(guild.Id, DataCache.GetPlayerData(applicants[0]).GuildId);
        Assert.Null(DataCache.GetPlayerData(applicants[1]).GuildId);
        // A rejected applicant keeps no guild and no pending request, so it is free to apply
        // again.
        Assert.Null(DataCache.GetPlayerData(applicants[1]).PendingJoinGuildRequest);
        Assert.Null(Member(guild.Id, applicants[1]));
    }

    [Fact]
    public void AnOwnerFindsAPlayerViewsItsSquadAndInvitesItWhichItIsToldAtLogin()
    {
        // The invited player logs in first only to get an id; the following LogIn makes a
        // different player who owns the guild.
        string invitedId = GuildTests.LogIn().PlayerId;
        GuildTests.LogIn();
        GuildData guild = GuildTests.Create(GuildMode.Closed);
        GuildTests.Touch("FortressView/HeroesGuild");
        GuildTests.Touch("HeroesGuild/Info/Invite");
        GuildTests.Touch("GuildInviteUsers/Search");
        // Types the id from its fifth character on, so the search has to match part of an id and
        // not only the whole of it.
        Control.Type(invitedId.Substring(4));
        GuildTests.Touch("GuildInviteUsers/SearchButton");
        GuildInviteMemberButton row = Assert.Single(Control.Find("GuildInviteUsers/List").GetComponentsInChildren<GuildInviteMemberButton>());
        Assert.Equal(invitedId, row.nameText.Text);
        Control.Touch(row.viewButton.gameObject, 0.1f);
        Assert.Equal(invitedId, GuildTests.Text("GuildInviteMemberSquadPopup/Name"));
        GuildTests.Touch("GuildInviteMemberSquadPopup/Invite");
        // The same single row now shows its invited marker, and the counter below counts one sent
        // invitation.
        Assert.True(Assert.Single(Control.Find("GuildInviteUsers/List").GetComponentsInChildren<GuildInviteMemberButton>()).invitedContainer.activeSelf);
        Assert.Equal("1", GuildTests.Text("GuildInviteUsers/Invites"));
        GuildTests.LogIn(invitedId);
        // The invitation reaches the invited player as a login notification whose Id is the
        // guild's id.
        Assert.Equal(guild.Id, Assert.Single(GuildTests.game.LoginData.activeNotifications).Id);
    }

    [Fact]
    public void KicksAndRoleChangesNeedAHigherRole()
    {
        string ownerId = GuildTests.LogIn().PlayerId;
        GuildData guild = GuildTests.Create(GuildMode.Open);
        string[] members = new string[2];
        for (int i = 0; i < 2; i++)
        {
            // The loop leaves members[1] logged in, so the refusals below are requests made by a
            // normal member.
            members[i] = GuildTests.LogIn().PlayerId;
            Answer<JoinGuildResponse>(done => GameServer.Instance.JoinGuild(guild.Id, 0, done));
        }
        Assert.False(Ok(done => GameServer.Instance.KickFromGuild(members[0], done)));
        Assert.Null(Answer<GuildMemberData>(done => GameServer.Instance.ChangeGuildMemberType(Member(guild.Id, members[0]), GuildMemberType.Admin, done)));
        // A normal member may not send invitations either, and the request comes back null.
        Assert.Null(Answer<PendingInviteGuildRequestData>(done => GameServer.Instance.RequestInviteGuild(ownerId, 0, done)));
        GuildTests.LogIn(ownerId);
        // Only after logging back in as the owner does the same promotion succeed.
        Assert.Equal(GuildMemberType.Admin, Answer<GuildMemberData>(done => GameServer.Instance.ChangeGuildMemberType(Member(guild.Id, members[0]), GuildMemberType.Admin, done)).MemberType);
        GuildTests.LogIn(members[0]);
        // The new admin may not kick the owner, whose role is higher, but may kick a normal
        // member.
        Assert.False(Ok(done => GameServer.Instance.KickFromGuild(ownerId, done)));
        Assert.True(Ok(done => GameServer.Instance.KickFromGuild(members[1], done)));
        Assert.Null(Member(guild.Id, members[1]));
        Assert.Null(DataCache.GetPlayerData(members[1]).GuildId);
    }

    [Fact]
    public void TheGuildShopSellsItsRowsForGoldOrGemsAndShortOfGoldOffersTheGoldForGems()
    {
        PlayerData player = GuildTests.LogIn();
        GuildTests.Create(GuildMode.Open);
        // Gold and gems are read before any purchase so each later balance can be checked as a
        // difference.
        int gold = player.Gold, gems = player.Gems;
        GuildShopEntry might = GuildShopMasterList.Instance.GetEntry("guild_might"), guard = GuildShopMasterList.Instance.GetEntry("guild_guard");
        GuildTests.Touch("FortressView/HeroesGuild");
        GuildTests.Touch("HeroesGuild/Info/Shop");
        GuildTests.Touch("Popup_GuildShop/List/Rows/guild_might");
        Assert.NotNull(Control.Find("PrizePopup"));
        // The row is bought for gold at once and a prize popup opens.
        Assert.Equal(gold - might.CostGold, player.Gold);
        GuildTests.Touch("Popup_GuildShop/List/Rows/guild_might");
        // The second purchase of the same row is short by cost minus remaining gold, that is 2 *
        // cost - start; with 1000 gold and a cost of 600, 400 is left and the popup shows 200.
        Assert.Equal((2 * might.CostGold - gold).ToString(), GuildTests.Text("Popup_GuildShop/NotEnoughGold/Amount"));
        // The gem price for the missing gold is read from the popup itself, so the test does not
        // depend on the exchange rate.
        int goldGems = int.Parse(GuildTests.Text("Popup_GuildShop/NotEnoughGold/BuyWithGems/Gems"));
        GuildTests.Touch("Popup_GuildShop/NotEnoughGold/BuyWithGems");
        // Gold equals exactly the row's cost afterwards, so buying the missing gold tops the
        // balance up to the price without buying the row.
        Assert.Equal(might.CostGold, player.Gold);
        GuildTests.Touch("Popup_GuildShop/List/Rows/guild_guard");
        // The gem row costs its gems on top of the gems already spent on gold.
        Assert.Equal(gems - goldGems - guard.CostGems, player.Gems);
        GuildTests.LogIn();
        // A fresh player with no guild is refused the same purchase.
        Assert.Null(Answer<List<PrizeResult>>(done => GameServer.Instance.BuyGuildShop(guard, 0, done)));
    }

    /// <summary>
    /// Rows come back in list order, which the next test relies on: capacity_1 first and shop_1
    /// second.
    /// </summary>
    static GuildUpgradeButton[] UpgradeRows()
    {
        return Control.Find("GuildUpgrades/List").GetComponentsInChildren<GuildUpgradeButton>();
    }

    [Fact]
    public void AnUpgradeStartedOnItsScreenSpendsTheGuildsCurrencyForItsTimeAndWaitsForItsRequirement()
    {
        PlayerData player = GuildTests.LogIn();
        GuildData guild = GuildTests.Create(GuildMode.Open);
        GuildUpgradeEntry capacity = GuildUpgradeMasterList.Instance.GetEntry("capacity_1"), shop = GuildUpgradeMasterList.Instance.GetEntry("shop_1");
        // Gives the guild exactly enough currency for both upgrades, so the final balance of zero
        // shows both prices were paid once.
        guild.AddCurrency(capacity.CostGuildCurrency + shop.CostGuildCurrency);
        // The shop upgrade is refused while its requirement is unmet, even though the guild can
        // pay for it.
        Assert.False(Answer<bool>(done => GameServer.Instance.StartGuildUpgrade(shop, 0, done)));
        GuildTests.Touch("FortressView/HeroesGuild");
        GuildTests.Touch("HeroesGuild/Info/Upgrades");
        // Touches the first row, which is the capacity upgrade.
        Control.Touch(UpgradeRows()[0].upgradeButton.gameObject, 0.1f);
        Control.Wait(1.2f, 0.1f);
        Assert.Equal(new[] { true, false }, Array.ConvertAll(UpgradeRows(), row => row.upgradeInProgressContainer.activeSelf));
        Assert.Equal(shop.CostGuildCurrency, guild.Currency);
        // The remaining time must be between the upgrade's time and two seconds less, which leaves
        // room for the game time that the touches and waits advance.
        Assert.InRange(guild.UpgradeFinishTime - GameServer.Instance.ServerTime, capacity.UpgradeTime - 2, capacity.UpgradeTime);
        // While an upgrade runs no other may start.
        Assert.False(Answer<bool>(done => GameServer.Instance.StartGuildUpgrade(shop, 0, done)));
        // Setting the finish time to now makes the running upgrade count as finished without
        // waiting it out.
        guild.UpgradeFinishTime = GameServer.Instance.ServerTime;
        Assert.True(Answer<bool>(done => GameServer.Instance.StartGuildUpgrade(shop, 0, done)));
        Assert.Equal(0, guild.Currency);
        // Bought upgrades are listed in the order they were started.
        Assert.Equal(new List<string> { capacity.Id, shop.Id }, guild.BoughtUpgrades);
    }

    [Fact]
    public void AFinishedCapacityUpgradeLetsOneMoreMemberJoinAndAFinishedShopUpgradeOffersTheNextLevelsRows()
    {
        string ownerId = GuildTests.LogIn().PlayerId;
        GuildData guild = GuildTests.Create(GuildMode.Open);
        // Fills the guild to its limit with made-up members so the next real join hits the
        // capacity check.
        while (guild.Members.Count < guild.MaxMembers)
            guild.AddMember(new GuildMemberData { PlayerId = "member" + guild.Members.Count });
        guild.AddCurrency(1000);
        Assert.True(Answer<bool>(done => GameServer.Instance.StartGuildUpgrade(GuildUpgradeMasterList.Instance.GetEntry("capacity_1"), 0, done)));
        GuildTests.LogIn();
        // The capacity upgrade is still running, so the new player is turned away while the guild
        // is full.
        Assert.Equal(GuildJoinStatus.Rejected, Answer<JoinGuildResponse>(done => GameServer.Instance.JoinGuild(guild.Id, 0, done)).joinStatus);
        // Finishing the upgrade in the stored guild data raises the limit by at least one, and the
        // same player is then admitted.
        DataCache.GetGuildData(guild.Id).UpgradeFinishTime = GameServer.Instance.ServerTime;
        Assert.Equal(GuildJoinStatus.Accepted, Answer<JoinGuildResponse>(done => GameServer.Instance.JoinGuild(guild.Id, 0, done)).joinStatus);

        // Back as the owner, who may start the shop upgrade.
        GuildTests.LogIn(ownerId);
        Assert.True(Answer<bool>(done => GameServer.Instance.StartGuildUpgrade(GuildUpgradeMasterList.Instance.GetEntry("shop_1"), 0, done)));
        GuildTests.Touch("FortressView/HeroesGuild");
        GuildTests.Touch("HeroesGuild/Info/Shop");
        Assert.NotNull(Control.Find("Popup_GuildShop/List/Rows/guild_might"));
        // While shop_1 runs, the shop still shows only the level-one rows.
        Assert.Null(Control.Find("Popup_GuildShop/List/Rows/guild_might_pack"));
        GuildTests.Touch("Popup_GuildShop/Close");
        DataCache.GetGuildData(guild.Id).UpgradeFinishTime = GameServer.Instance.ServerTime;
        // The shop is closed and opened again so its rows are rebuilt after the upgrade finished.
        GuildTests.Touch("HeroesGuild/Info/Shop");
        Assert.NotNull(Control.Find("Popup_GuildShop/List/Rows/guild_might_pack"));
    }

    [Fact]
    public void AChatMessageIsReadBackByAnotherMemberOnTheGuildInfoAndRequestsGold()
    {
        string ownerId = GuildTests.LogIn().PlayerId;
        GuildData guild = GuildTests.Create(GuildMode.Open);
        GuildTests.Touch("FortressView/HeroesGuild");
        GuildTests.Touch("HeroesGuild/Info/Chat/Input");
        Control.Type("hello");
        GuildTests.Touch("HeroesGuild/Info/Chat/Send");
        // A new player outside the guild cannot read its chat and gets null.
        GuildTests.LogIn();
        Assert.Null(Answer<List<ChatEntryData>>(done => GameServer.Instance.ReadGuildChat(0, done)));
        Answer<JoinGuildResponse>(done => GameServer.Instance.JoinGuild(guild.Id, 0, done));
        GuildTests.Touch("FortressView/HeroesGuild");
        // After joining, the RequestGold button posts a fixed message on the new member's behalf.
        GuildTests.Touch("HeroesGuild/Info/Chat/RequestGold");
        Control.Wait(1.2f, 0.1f);
        HeroesGuildChatEntryButton[] entries = Control.Find("HeroesGuild/Info/Chat/List").GetComponentsInChildren<HeroesGuildChatEntryButton>();
        // Newest first: the gold request comes before the owner's earlier "hello".
        Assert.Equal(new[] { "Can anyone spare some gold?", "hello" }, Array.ConvertAll(entries, entry => entry.messageText.Text));
        Assert.Equal(new[] { "Owner", ownerId }, new[] { entries[1].memberTypeText.Text, entries[1].playerNameText.Text });
        // The rows fetched before this wait are read again after it, so each row updates its time
        // text in place.
        Control.Wait(60, 1);
        // The text is the time since the message was posted; the one-minute wait plus the earlier
        // short waits keeps it between 60 and 63 seconds.
        Assert.InRange(TimeSpan.Parse(entries[0].timeText.Text).TotalSeconds, 60, 63);
    }
}
