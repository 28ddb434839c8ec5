/*
 * Economy tests log in to the offline backend and check how each paid request moves the player's
 * gold, gems and inventory. LoggedIn starts the game, logs in and stores the player in a static
 * field that the asserts read, so it runs first in each test. Requests go through GameServer with
 * a callback. Done and Answer capture that callback's result after waiting for the backend, and
 * Touch drives the shop UI by object path. The player starts with 1000 gold and 50 gems.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EconomyTests
{
    /// <summary>
    /// Set by LoggedIn and by the Kongregate test's own login, so it points at the latest login's
    /// player data.
    /// </summary>
    static PlayerData player;

    static GameServer LoggedIn()
    {
        GameManager game = StartTests.Start(true);
        StartTests.LogIn();
        player = game.LoginData.playerData;
        return GameServer.Instance;
    }

    // A request and the offline backend's answer: whether it was done, or what it gave.
    static bool Done(Action<Action<bool>> request)
    {
        // Stays false if the callback doesn't run within the wait, so a request that gets no
        // answer counts as not done.
        bool done = false;
        request(ok => done = ok);
        Control.Wait(1.2f, 0.1f);
        return done;
    }

    internal static T Answer<T>(Action<Action<bool, T>> request)
    {
        // Only the result is kept and the success flag is dropped. Without an answer within the
        // wait, the default of T comes back, which is null for the reference types used here.
        T answer = default(T);
        request((ok, result) => answer = result);
        Control.Wait(1.2f, 0.1f);
        return answer;
    }

    static void Touch(string path)
    {
        // Holds the touch for 0.1 seconds, then waits 1.2 seconds so popups and backend answers
        // settle before the next step.
        Control.Touch(Control.Find(path), 0.1f);
        Control.Wait(1.2f, 0.1f);
    }

    [Fact]
    public void BuyingGoldWithGemsMovesBothByTheRateAndIsRefusedWithoutTheGems()
    {
        GameServer server = LoggedIn();
        // 250 gold costs 3 gems: gold goes from 1000 to 1250 and gems from 50 to 47.
        Assert.True(Done(done => server.BuyResources(KeyValueCollection.Parse("gold:250"), done)));
        Assert.Equal(1250, player.Gold);
        Assert.Equal(47, player.Gems);

        player.Gems = 2;
        // With only 2 gems the same buy is refused, and neither amount changes, so nothing is paid
        // in part.
        Assert.False(Done(done => server.BuyResources(KeyValueCollection.Parse("gold:250"), done)));
        Assert.Equal(1250, player.Gold);
        Assert.Equal(2, player.Gems);
    }

    [Fact]
    public void ShopEntriesAreGrantedOnlyWhenPaidAndEachStoreTokenOnce()
    {
        LoggedIn();
        Touch("FortressTopBar/TopBar/Gold/Buy");
        // The small gold pack is paid in gems: 1000 gold becomes 2000 and 50 gems become 40.
        Touch("ShopPopup/List/gold_small");
        Assert.Equal(2000, player.Gold);
        Assert.Equal(40, player.Gems);

        Touch("ShopPopup/Categories/Gems");
        // Gem packs go through the store, so while InAppBilling.Pays is false the touch grants
        // nothing; once it pays, 100 gems are added.
        Touch("ShopPopup/List/gems_small");
        Assert.Equal(40, player.Gems);
        InAppBilling.Pays = true;
        Touch("ShopPopup/List/gems_small");
        Assert.Equal(140, player.Gems);
        // A purchase paid in the store whose grant never came: restoring grants it, once.
        ShopPopup.InApp.Buy("gems.small", 1, (product, receipt, quantity) => { }, null, null);
        InAppBilling.Pays = false;
        Touch("ShopPopup/Restore");
        // Restoring twice still grants the paid 100 gems only once, taking 140 to 240.
        Touch("ShopPopup/Restore");
        Assert.Equal(240, player.Gems);

        GameServer server = GameServer.Instance;
        ShopEntry gems = ShopMasterList.Instance.GetEntry("gems_small");
        string[] receipts = ShopPopup.InApp.GetAllTransactionsReceipts();
        // Neither a made-up receipt nor the last real one, which was already granted, buys or
        // restores anything. BuyShop answers null and RestorePurchases answers an empty list, so
        // each receipt is used once.
        foreach (string token in new[] { "made-up-receipt", receipts[receipts.Length - 1] })
        {
            Assert.Null(Answer<List<PrizeResult>>(done => server.BuyShop(gems, server.ServerTime, token, done)));
            Assert.Empty(Answer<List<PrizeResult>>(done => server.RestorePurchases(server.ServerTime, token + ":gems.small", done)));
        }
        Assert.Equal(240, player.Gems);
    }

    [Fact]
    public void OnKongregateTheGameStartsThroughThePortalObjectAndStorePurchasesGoThroughIt()
    {
        // The second true starts the game in the mode this test covers, whose login screen still
        // shows the login button.
        GameManager game = StartTests.Start(true, true);
        Assert.NotNull(Control.Find("Login/LoginButton"));
        StartTests.LogIn();
        player = game.LoginData.playerData;
        Touch("FortressTopBar/TopBar/Gems/Buy");
        InAppBilling.Pays = true;
        // Here a paying InAppBilling grants nothing, leaving 50 gems; only a paying KongregateAPI
        // adds the 100.
        Touch("ShopPopup/List/gems_small");
        InAppBilling.Pays = false;
        Assert.Equal(50, player.Gems);
        KongregateAPI.Pays = true;
        Touch("ShopPopup/List/gems_small");
        KongregateAPI.Pays = false;
        Assert.Equal(150, player.Gems);
    }

    [Fact]
    public void VaultRollsPayItsPricesForEachPrizeOnceUntilAllAreWon()
    {
        GameServer server = LoggedIn();
        VaultPrizeResult first = Answer<VaultPrizeResult>(done => server.RollVault(server.ServerTime, done));
        VaultPrizeResult second = Answer<VaultPrizeResult>(done => server.RollVault(server.ServerTime, done));
        // Two rolls win different prizes, and their prices together with their winnings leave 800
        // gold and 65 gems. A third roll is still answered, but with 99 gold a roll is refused
        // with null and nothing is taken.
        Assert.NotEqual(first.vaultPrizeId, second.vaultPrizeId);
        Assert.Equal(800, player.Gold);
        Assert.Equal(65, player.Gems);
        Assert.NotNull(Answer<VaultPrizeResult>(done => server.RollVault(server.ServerTime, done)));

        player.Gold = 99;
        Assert.Null(Answer<VaultPrizeResult>(done => server.RollVault(server.ServerTime, done)));
        Assert.Equal(99, player.Gold);
    }

    [Fact]
    public void TransmutationPullGivesTheOfferedPointsPrizeOnce()
    {
        GameServer server = LoggedIn();
        // 30 ore cost 30 gems, taking the player from 50 down to 20.
        Assert.True(Done(done => server.BuyResources(KeyValueCollection.Parse("ore:30"), done)));
        Assert.Equal(20, player.Gems);
        // Offering 31 ore while holding 30 is refused; offering all 30 is accepted and empties the
        // resources.
        Assert.False(Done(done => server.TransmutationOffer(new List<TransmutationOffer> { new TransmutationOffer(TransmutationOfferType.Resource, "ore", 31) }, server.ServerTime, done)));
        Assert.True(Done(done => server.TransmutationOffer(new List<TransmutationOffer> { new TransmutationOffer(TransmutationOfferType.Resource, "ore", 30) }, server.ServerTime, done)));
        Assert.Empty(player.Inventory.Resources);

        // The pull gives one level-1 gear, added as the only gear in the inventory; a second pull
        // answers null.
        PrizeData prize = Answer<PrizeData>(done => server.TransmutationPull(server.ServerTime, done));
        Assert.Equal(1, GearMasterList.Instance.GetEntry(prize.PrizeId).Level);
        Assert.Equal(prize.PrizeId, Assert.Single(player.Inventory.Gears).Id);
        Assert.Null(Answer<PrizeData>(done => server.TransmutationPull(server.ServerTime, done)));
    }

    [Fact]
    public void AchievementIsClaimedOnceOnlyWhenFinishedAndTheTopBarCountsTheClaimable()
    {
        GameServer server = LoggedIn();
        GameObject badge = Control.Find("FortressTopBar/TopBar/Buttons/Achievements/Badge");
        // Before the mines reach the needed level, the claim answers with no prize and the badge
        // stays hidden.
        Assert.Null(Answer<PrizeResult>(done => server.ClaimAchievement("mines", 1, server.ServerTime, done)).prizeData);
        Assert.False(badge.activeSelf);

        player.Buildings.Mines.SetLevel(3);
        Control.Step(0.1f);
        // At mines level 3 the badge counts 1, and claim 2 is refused until claim 1 is taken.
        // Claim 1 gives 20 gems, repeating it gives nothing, and then claim 2 succeeds. The
        // starting 50, plus 20, plus claim 2's prize reach 120, and the badge hides once nothing
        // is left to claim.
        Assert.Equal("1", Control.Find("FortressTopBar/TopBar/Buttons/Achievements/Badge/Count").GetComponent<GUI3DText>().Text);
        Assert.Null(Answer<PrizeResult>(done => server.ClaimAchievement("mines", 2, server.ServerTime, done)).prizeData);
        Assert.Equal(20, Answer<PrizeResult>(done => server.ClaimAchievement("mines", 1, server.ServerTime, done)).prizeData.Amount);
        Assert.Null(Answer<PrizeResult>(done => server.ClaimAchievement("mines", 1, server.ServerTime, done)).prizeData);
        Assert.NotNull(Answer<PrizeResult>(done => server.ClaimAchievement("mines", 2, server.ServerTime, done)).prizeData);
        Assert.Equal(120, player.Gems);
        Assert.False(badge.activeSelf);
    }
}
