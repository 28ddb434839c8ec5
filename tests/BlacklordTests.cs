/*
 * Runs the client against a real backend process started from Blacklord.dll on a free local port,
 * and against a port that never answers. The backend tests check that login, upgrades, purchases,
 * campaign battles and collects give the same player state as a run with no backend address, and
 * that the server's save matches the client. The address reaches the client through an environment
 * variable that is set only while a test runs and cleared in finally blocks. Until steps 0.1 s
 * frames with 20 ms real sleeps between them so the server can answer. State and Values flatten
 * player data into comparable strings, and Saved reads the server's save from its own folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class BlacklordTests
{
    const string ADDRESS_SETTING = "BLACKLORD_BACKEND_ADDRESS";

    // Steps frames, with real time for the server between them, until the condition holds.
    static void Until(Func<bool> condition)
    {
        // The loop gives up after 30 s of real time, and the assertion after it then fails the
        // test.
        for (Stopwatch watch = Stopwatch.StartNew(); !condition() && watch.Elapsed.TotalSeconds < 30; Thread.Sleep(20))
        {
            Control.Step(0.1f);
        }
        Assert.True(condition());
    }

    static bool Answer(Action<Action<bool>> request)
    {
        // The answer stays null until the callback fires, so a request whose callback never comes
        // fails after Until's 30 s.
        bool? answer = null;
        request(ok => answer = ok);
        Until(() => answer != null);
        return answer.Value;
    }

    static string State(PlayerData player, BuildingsData buildings)
    {
        // Records gold, gems, gold capacity, the mines' coin capacity, the squad's avatar ids, and
        // each building's id, level and upgrading flag. The trailing ";" lets snapshots be
        // appended to one string.
        return string.Join(",", player.Gold, player.Gems, player.GoldCapacity, buildings.Mines.coinsCapacity,
            string.Join(" ", player.Squad.Heroes.ConvertAll(hero => hero.AvatarId)),
            string.Join(" ", Array.ConvertAll(buildings.AllBuildings, building => building.Id + building.Level + building.IsUpgrading))) + ";";
    }

    static GameManager LogIn()
    {
        GameManager game = StartTests.Start(true);
        // Waits for the login button to appear before logging in, then for the fortress.
        Until(() => Control.Find("Login/LoginButton") != null);
        StartTests.LogIn();
        Until(() => game.State == GameState.Fortress);
        return game;
    }

    // A new player logs in from the login screen, starts the mines' upgrade, is refused a second one
    // and speeds the first up: the state of the player and buildings the client held from the login on.
    static string LogInAndUpgrade()
    {
        PlayerData player = LogIn().LoginData.playerData;
        BuildingsData buildings = player.Buildings;
        GameServer server = GameServer.Instance;
        // The three snapshots are taken before the mines' upgrade, after it and after its
        // speed-up. The refused treasury upgrade in between must leave no mark on the last
        // snapshot.
        string state = State(player, buildings);
        Assert.True(Answer(done => server.StartBuildingUpgrade(buildings.Mines, server.ServerTime, done)));
        state += State(player, buildings);
        Assert.False(Answer(done => server.StartBuildingUpgrade(buildings.Treasury, server.ServerTime, done)));
        Assert.True(Answer(done => server.SpeedupBuildingUpgrade(buildings.Mines, server.ServerTime, done)));
        return state + State(player, buildings);
    }

    // The stand-in server on a free port of this machine, over its own data folder, while run runs.
    static void WithServer(Action<string> run)
    {
        // Binding port 0 makes the system pick a free port. The listener is stopped at once so the
        // server process can bind that port itself.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
        free.Stop();
        // Each server gets a fresh temporary folder, so the save file count and the saved player
        // reflect this test only.
        string serverData = Directory.CreateTempSubdirectory().FullName;
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Blacklord.dll") + " " + address);
        start.Environment["UNITY_PERSISTENT_DATA_PATH"] = serverData;
        start.RedirectStandardOutput = true;
        using (Process server = Process.Start(start))
        {
            try
            {
                // Reading the first output line blocks until the server prints, and the test goes
                // on only if that line starts with "Listening".
                Assert.StartsWith("Listening", server.StandardOutput.ReadLine());
                Environment.SetEnvironmentVariable(ADDRESS_SETTING, address);
                run(serverData);
            }
            finally
            {
                // The address is cleared and the process killed even when run throws, so later
                // tests fall back to no backend.
                Environment.SetEnvironmentVariable(ADDRESS_SETTING, null);
                server.Kill();
            }
        }
    }

    static string Values(PlayerData player)
    {
        return State(player, player.Buildings) + string.Join(",", player.SpEnergy, player.SinglePlayerProgress.GetWonCount("campaign01_node01"), player.Buildings.Mines.lastCoinsTime);
    }

    // The player as the server's save holds it.
    static string Saved(string serverData, string playerId)
    {
        string own = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
        // The data path is pointed at the server's folder for this one load and then set back to
        // the test's own value.
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", serverData);
        PlayerData saved = SaveGameDataStorage.Instance.Load(playerId);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", own);
        return Values(saved);
    }

    static void Touch(string path)
    {
        Until(() => Control.Find(path) != null);
        Control.Touch(Control.Find(path), 0.1f);
    }

    [Fact]
    public void LoginAndABuildingUpgradeThroughTheStandInServerGiveTheDummysPlayerState()
    {
        string offline = LogInAndUpgrade();
        WithServer(serverData =>
        {
            Assert.Equal(offline, LogInAndUpgrade());
            // One login gives exactly one save file on the server.
            Assert.Single(Directory.GetFiles(serverData, "*.save"));
        });
    }

    // Online the tuning constants come only from the list the client reads.
    [Fact]
    public void OnlineAPurchaseACampaignBattleAndACollectShowTheServersSaveAndARefusalChangesNothing()
    {
        WithServer(serverData =>
        {
            GameConstants.SinglePlayerEnergyRecoveryTime = 0;
            GameManager game = LogIn();
            PlayerData player = game.LoginData.playerData;

            Touch("FortressTopBar/TopBar/Gold/Buy");
            Touch("ShopPopup/List/gold_small");
            Until(() => Control.Find("PrizePopup") != null);
            // The small gold pack leaves the player with 2000 gold, and the server's save must
            // agree.
            Assert.Equal(2000, player.Gold);
            Assert.Equal(Saved(serverData, player.PlayerId), Values(player));
            GUI3DPopupManager.Instance.CloseAllPopups();

            Touch("FortressView/Mines");
            Touch("Mines/Collect");
            // Collecting mine gold raises gold above 2000, and the save again must match the
            // client.
            Until(() => player.Gold > 2000);
            Assert.Equal(Saved(serverData, player.PlayerId), Values(player));
            int gold = player.Gold;

            Touch("Mines/Close");
            Touch("FortressView/SelectBattle");
            Touch("SelectBattle/SinglePlayer");
            Until(() => game.State == GameState.PostEndGame);
            Assert.Equal(GameConstants.SinglePlayerMaxEnergy - 1, player.SpEnergy);
            Assert.Equal(1, player.SinglePlayerProgress.GetWonCount("campaign01_node01"));
            // The first campaign node pays 100 gold and uses one energy.
            Assert.Equal(gold + 100, player.Gold);
            Assert.Equal(Saved(serverData, player.PlayerId), Values(player));

            string before = Values(player);
            // A purchase of 100000 gold is refused, and neither the client's values nor the
            // server's save change.
            Assert.False(Answer(done => GameServer.Instance.BuyResources(KeyValueCollection.Parse("gold:100000"), done)));
            Assert.Equal(before, Values(player));
            Assert.Equal(Saved(serverData, player.PlayerId), before);

            // A change the client makes itself stays on both sides past the next reply.
            int heroId = player.Squad.Heroes[0].Id;
            Assert.True(Answer(done => GameServer.Instance.RemoveHero(player.Squad, player.Squad.Heroes[0], done)));
            Assert.True(Answer(done => GameServer.Instance.CollectMineGold(0, done)));
            Assert.DoesNotContain(player.Squad.Heroes, hero => hero.Id == heroId);
            Assert.Equal(Saved(serverData, player.PlayerId), Values(player));

            FindOpponentResultData found = null;
            GameServer.Instance.FindOpponent((ok, result) => found = result);
            // The wait lasts until an opponent arrives whose squad has heroes.
            Until(() => found != null && found.squad.Heroes.Count > 0);
        });
    }

    [Fact]
    public void AServerThatDoesNotAnswerFailsItsBatchesAndTheIdleCallbackStillComes()
    {
        // The listener is started but never accepts, so connections are queued and no reply ever
        // comes.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        Environment.SetEnvironmentVariable(ADDRESS_SETTING, "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/");
        try
        {
            // The master lists go out 5 seconds in.
            GameManager game = StartTests.Start(true);
            // One second before the timeout is due the game is still loading. One second after it,
            // the game shows the server error state.
            Control.Wait(GameServerClientProtocolBlacklord.TIMEOUT - 3, 0.1f);
            Assert.Equal(GameState.LoadingGame, game.State);
            Control.Wait(2, 0.1f);
            Assert.Equal(GameState.ServerError, game.State);

            bool? idle = null;
            // After marking the connection live, the idle callback must not fire a second before
            // ABOUT_TO_BE_IDLE_TIME, and it must fire with true a second after.
            GameServer.Instance.OnIdleChanged += value => idle = value;
            GameServer.Instance.SetConnected(true);
            Control.Wait(GameServer.ABOUT_TO_BE_IDLE_TIME - 1, 0.1f);
            Assert.Null(idle);
            Control.Wait(2, 0.1f);
            Assert.True(idle);

            silent.Stop();
            // With the listener stopped, the request's connection is refused and its callback
            // reports failure.
            Assert.False(Answer(GameServer.Instance.PlayerNotIdle));
        }
        finally
        {
            Environment.SetEnvironmentVariable(ADDRESS_SETTING, null);
            silent.Stop();
        }
    }
}
