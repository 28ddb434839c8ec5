/*
 * Fortress tests log in to the offline backend and check building upgrades, mine income and hero
 * training through GameServer requests. The last test checks the popup queue on its own, using a
 * counting provider. Requests report success through a callback, which Answer waits for, and
 * Control.Wait lets game time pass so timers can run out.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FortressTests
{
    static PlayerData LoggedInPlayer()
    {
        GameManager game = StartTests.Start(true);
        StartTests.LogIn();
        return game.LoginData.playerData;
    }

    // A request and the offline backend's answer.
    internal static bool Answer(System.Action<System.Action<bool>> request)
    {
        // Also false when no answer arrives within the 1.2 second wait.
        bool answer = false;
        request(ok => answer = ok);
        Control.Wait(1.2f, 0.1f);
        return answer;
    }

    [Fact]
    public void UpgradesPayStartEndOrSpeedUpWithinTheSimultaneousLimit()
    {
        PlayerData player = LoggedInPlayer();
        GameServer server = GameServer.Instance;
        BuildingsData buildings = player.Buildings;

        // The mines upgrade costs 500 gold, and while it runs a treasury upgrade is refused, so
        // only one upgrade runs at a time. Ending it early is refused, but speeding it up costs 1
        // gem and finishes it at once, raising the mines' capacity to 1000.
        Assert.True(Answer(done => server.StartBuildingUpgrade(buildings.Mines, server.ServerTime, done)));
        Assert.Equal(500, player.Gold);
        Assert.False(Answer(done => server.StartBuildingUpgrade(buildings.Treasury, server.ServerTime, done)));
        Assert.False(Answer(done => server.EndBuildingUpgrade(buildings.Mines, server.ServerTime, done)));
        Assert.True(Answer(done => server.SpeedupBuildingUpgrade(buildings.Mines, server.ServerTime, done)));
        Assert.Equal(2, buildings.Mines.Level);
        Assert.Equal(49, player.Gems);
        Assert.Equal(1000, buildings.Mines.coinsCapacity);

        // Once the mines are done the treasury can start; after 60 seconds it can be ended, and
        // its level 2 raises gold capacity to 10000.
        Assert.True(Answer(done => server.StartBuildingUpgrade(buildings.Treasury, server.ServerTime, done)));
        Control.Wait(60, 0.5f);
        Assert.True(Answer(done => server.EndBuildingUpgrade(buildings.Treasury, server.ServerTime, done)));
        Assert.Equal(2, buildings.Treasury.Level);
        Assert.Equal(10000, player.GoldCapacity);
    }

    [Fact]
    public void MinesFillUpToTheirCapacityAndCollectingPaysThePlayer()
    {
        PlayerData player = LoggedInPlayer();
        MinesData mines = player.Buildings.Mines;
        Control.Wait(30, 0.5f);
        // After 30 seconds the mines hold between 30 and 36 coins, with the range allowing for the
        // wait's steps; an hour ahead they are full at capacity.
        int coins = mines.GetCoins(GameServer.Instance.ServerTime);
        Assert.InRange(coins, 30, 36);
        Assert.Equal(mines.coinsCapacity, mines.GetCoins(GameServer.Instance.ServerTime + 3600));

        Assert.True(Answer(done => GameServer.Instance.CollectMineGold(GameServer.Instance.ServerTime, done)));
        // Collecting adds those coins to the starting 1000 gold, allowing 2 more for time passing
        // before collection, and empties the mines.
        Assert.InRange(player.Gold - 1000, coins, coins + 2);
        Assert.Equal(0, mines.GetCoins(GameServer.Instance.ServerTime));
    }

    [Fact]
    public void HeroTrainedForItsSlotTimeGainsItsXp()
    {
        PlayerData player = LoggedInPlayer();
        HeroData hero = player.Squad.Heroes[0];
        // Training the first hero in slot 0 costs 100 gold; after 60 seconds, ending it gives 106
        // xp and clears the training list.
        Assert.True(Answer(done => GameServer.Instance.StartTrainingHero(hero, 0, GameServer.Instance.ServerTime, done)));
        Assert.Equal(900, player.Gold);
        Control.Wait(60, 0.5f);
        Assert.True(Answer(done => GameServer.Instance.EndTrainingHero(0, false, GameServer.Instance.ServerTime, done)));
        Assert.Equal(106, hero.Xp);
        Assert.Empty(player.Squad.TrainingHeroes);
    }

    /// <summary>
    /// A popup provider whose priority and ability to show are set by the test; shown counts
    /// ShowPopup calls.
    /// </summary>
    class Provider : FortressPopupProvider
    {
        public int priority;
        public bool canShow;
        public int shown;
        public bool IgnorePriority() { return false; }
        public int GetPriority() { return priority; }
        public bool CanShowPopup() { return canShow; }
        public void ShowPopup() { shown++; }
        public void ResetCriteria() { }
    }

    [Fact]
    public void PopupQueueShowsTheHighestPriorityPopupThatCanShow()
    {
        // No game is started: only cached data is loaded, and the new queue holds just the three
        // providers.
        Control.Reset();
        DataCache.Load();
        List<Provider> providers = new List<Provider> {
            new Provider { priority = 1, canShow = true }, new Provider { priority = 3, canShow = true }, new Provider { priority = 5 } };
        PopupPriorityQueue queue = new PopupPriorityQueue();
        providers.ForEach(queue.Add);
        // Of priorities 1, 3 and 5, the 5 can't show, so one forced evaluation shows only the
        // priority-3 popup, once. A TryEvaluate right after doesn't show it again.
        queue.ForceEvaluate();
        Assert.Equal(new[] { 0, 1, 0 }, providers.ConvertAll(provider => provider.shown));
        queue.TryEvaluate();
        Assert.Equal(1, providers[1].shown);
    }
}
