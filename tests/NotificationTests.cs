/*
 * Covers player notifications from the list UI through to the server. Gifts pay their prize once,
 * announcements are acknowledged, guild invitations make the player a member, and feature images
 * load from their address and then from a cache. Place writes a notification straight into the
 * data cache. It reaches the player on the next login, and Open touches the row with the wanted
 * title to show its panel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class NotificationTests
{
    static PlayerNotificationData Place(string playerId, PlayerNotificationType type, string title, ServerPrizeData prize = null, string imageUrl = null)
    {
        // The text is built from the title, so a test can check that the panel shows the title
        // followed by " text".
        PlayerNotificationData notification = new PlayerNotificationData { PlayerId = playerId, NotificationType = type, Title = title, NotificationText = title + " text", Prize = prize, NotificationImageURL = imageUrl };
        DataCache.AddNotification(notification);
        return notification;
    }

    // The player logs in again to get the notifications placed, and opens its notification of that title.
    static PlayerData Open(string playerId, string title)
    {
        PlayerData player = GuildTests.LogIn(playerId);
        GuildTests.Touch("FortressView/PlayerNotifications");
        // Array.Find returns null when no row has the title, so the touch then fails on the
        // missing row.
        Control.Touch(Array.Find(Rows(), row => row.notificationTitle.Text == title).gameObject, 0.1f);
        Control.Wait(0.5f, 0.1f);
        return player;
    }

    static PlayerNotificationGUI[] Rows()
    {
        return Control.Find("PlayerNotifications/List").GetComponentsInChildren<PlayerNotificationGUI>();
    }

    [Fact]
    public void AClaimedGiftShowsAndPaysItsPrizeOnceAndLeavesTheList()
    {
        string playerId = GuildTests.LogIn().PlayerId;
        PlayerNotificationData gift = Place(playerId, PlayerNotificationType.GIFT, "Gift", new ServerPrizeData { PrizeType = ServerPrizeType.Gold, PrizeAmount = 300 });
        Place(playerId, PlayerNotificationType.ANNOUNCEMENT, "News");
        PlayerData player = Open(playerId, "Gift");
        Assert.True(Control.Find("PlayerNotifications/Panel/Prize").activeSelf);
        GuildTests.Touch("PlayerNotifications/Panel/Claim");
        // Claiming pays the 300 gold at once, before the prize popup is closed.
        Assert.Equal(GameConstants.StartingGold + 300, player.Gold);
        GuildTests.Touch("PrizePopup");
        Assert.Null(Control.Find("PrizePopup"));
        Assert.Equal("News", Assert.Single(Rows()).notificationTitle.Text);
        // Accepting the same gift again straight through the server answers null and leaves gold
        // unchanged, so a claimed gift can't pay twice.
        List<PlayerNotificationRequestData> again = new List<PlayerNotificationRequestData> { new PlayerNotificationRequestData(gift.Id, PlayerNotificationRequestType.ACCEPT) };
        Assert.Null(EconomyTests.Answer<List<PlayerNotificationResponseData>>(done => GameServer.Instance.ProcessNotification(again, 0, done)));
        Assert.Equal(GameConstants.StartingGold + 300, player.Gold);

        // A hero prize is accepted straight through the server. A non-null answer marks the accept
        // as taken, and the hero joins the squad.
        PlayerNotificationData hero = Place(playerId, PlayerNotificationType.GIFT, "Hero", new ServerPrizeData { PrizeType = ServerPrizeType.Hero, PrizeId = "mage018", PrizeAmount = 1 });
        List<PlayerNotificationRequestData> claim = new List<PlayerNotificationRequestData> { new PlayerNotificationRequestData(hero.Id, PlayerNotificationRequestType.ACCEPT) };
        Assert.NotNull(EconomyTests.Answer<List<PlayerNotificationResponseData>>(done => GameServer.Instance.ProcessNotification(claim, 0, done)));
        Assert.Contains(player.Squad.Heroes, squadHero => squadHero.AvatarId == "mage018");
    }

    [Fact]
    public void AnAcknowledgedAnnouncementLeavesTheListForGoodAndPaysNothing()
    {
        string playerId = GuildTests.LogIn().PlayerId;
        Place(playerId, PlayerNotificationType.ANNOUNCEMENT, "News");
        PlayerData player = Open(playerId, "News");
        // Gems are read after login, so the check below compares against the player's current
        // amount.
        int gems = player.Gems;
        Assert.Equal("News text", Control.Find("PlayerNotifications/Panel/Description").GetComponent<GUI3DText>().Text);
        GuildTests.Touch("PlayerNotifications/Panel/Claim");
        Assert.Null(Control.Find("PrizePopup"));
        Assert.Empty(Rows());
        Assert.Equal(GameConstants.StartingGold, player.Gold);
        Assert.Equal(gems, player.Gems);
        // A fresh login must bring back no active notifications, which shows the acknowledgement
        // was stored and not only removed from the list.
        GuildTests.LogIn(playerId);
        Assert.Empty(GameManager.Instance.LoginData.activeNotifications);
    }

    [Fact]
    public void AGuildInvitationClaimedThereMakesThePlayerAMember()
    {
        string playerId = GuildTests.LogIn().PlayerId;
        GuildTests.LogIn();
        GuildData guild = GuildTests.Create(GuildMode.Closed);
        // The invite runs out 60 seconds after the server time and is saved with the guild. On the
        // invited player's next login it appears as a notification titled with the guild's name.
        guild.PendingInviteGuildRequests.Add(new PendingInviteGuildRequestData { guildId = guild.Id, playerId = playerId, expirationTime = GameServer.Instance.ServerTime + 60 });
        DataCache.SetGuildData(guild);
        PlayerData player = Open(playerId, guild.Name);
        GuildTests.Touch("PlayerNotifications/Panel/Claim");
        // Both the player's guild id and its loaded guild data point at the new guild.
        Assert.Equal(guild.Id, player.GuildId);
        Assert.Equal(guild.Id, player.GuildData.Id);
        Assert.Empty(Rows());
    }

    [Fact]
    public void AFeatureImageIsReadFromItsAddressOnceAndFromTheFileCacheAfter()
    {
        string playerId = GuildTests.LogIn().PlayerId;
        // A three-byte file in the temp folder, addressed by its file URI, is the image source.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
        File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
        Place(playerId, PlayerNotificationType.FEATURE, "Feature", null, new Uri(file).AbsoluteUri);
        // The first run reads the file. Before the second run the file is deleted and the static
        // cache field is cleared by reflection, so the same bytes can then only come from the file
        // cache.
        foreach (int run in new[] { 1, 2 })
        {
            Open(playerId, "Feature");
            GameObject image = Control.Find("PlayerNotifications/Feature/Image");
            Assert.True(image.GetComponent<GUI3DObject>().IsVisible());
            Assert.Equal(new byte[] { 1, 2, 3 }, ((Texture2D)image.GetComponent<Renderer>().material.mainTexture).EncodeToPNG());
            // The processing indicator is hidden once the image is shown.
            Assert.False(Control.Find("PlayerNotifications/Feature/Image/Processing").activeSelf);
            File.Delete(file);
            typeof(FeatureNotificationImageGUI).GetField("cache", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
    }
}
