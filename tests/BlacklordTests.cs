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
        for (Stopwatch watch = Stopwatch.StartNew(); !condition() && watch.Elapsed.TotalSeconds < 30; Thread.Sleep(20))
        {
            Control.Step(0.1f);
        }
        Assert.True(condition());
    }

    static bool Answer(Action<Action<bool>> request)
    {
        bool? answer = null;
        request(ok => answer = ok);
        Until(() => answer != null);
        return answer.Value;
    }

    static string State(PlayerData player, BuildingsData buildings)
    {
        return string.Join(",", player.Gold, player.Gems, player.GoldCapacity, buildings.Mines.coinsCapacity,
            string.Join(" ", player.Squad.Heroes.ConvertAll(hero => hero.AvatarId)),
            string.Join(" ", Array.ConvertAll(buildings.AllBuildings, building => building.Id + building.Level + building.IsUpgrading))) + ";";
    }

    // A new player logs in from the login screen, starts the mines' upgrade, is refused a second one
    // and speeds the first up: the state of the player and buildings the client held from the login on.
    static string LogInAndUpgrade()
    {
        GameManager game = StartTests.Start(true);
        Until(() => Control.Find("Login/LoginButton") != null);
        StartTests.LogIn();
        Until(() => game.State == GameState.Fortress);
        PlayerData player = game.LoginData.playerData;
        BuildingsData buildings = player.Buildings;
        GameServer server = GameServer.Instance;
        string state = State(player, buildings);
        Assert.True(Answer(done => server.StartBuildingUpgrade(buildings.Mines, server.ServerTime, done)));
        state += State(player, buildings);
        Assert.False(Answer(done => server.StartBuildingUpgrade(buildings.Treasury, server.ServerTime, done)));
        Assert.True(Answer(done => server.SpeedupBuildingUpgrade(buildings.Mines, server.ServerTime, done)));
        return state + State(player, buildings);
    }

    [Fact]
    public void LoginAndABuildingUpgradeThroughTheStandInServerGiveTheDummysPlayerState()
    {
        string offline = LogInAndUpgrade();
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
        free.Stop();
        string serverData = Directory.CreateTempSubdirectory().FullName;
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Blacklord.dll") + " " + address);
        start.Environment["UNITY_PERSISTENT_DATA_PATH"] = serverData;
        start.RedirectStandardOutput = true;
        using (Process server = Process.Start(start))
        {
            try
            {
                Assert.StartsWith("Listening", server.StandardOutput.ReadLine());
                Environment.SetEnvironmentVariable(ADDRESS_SETTING, address);
                Assert.Equal(offline, LogInAndUpgrade());
                Assert.Single(Directory.GetFiles(serverData, "*.save"));
            }
            finally
            {
                Environment.SetEnvironmentVariable(ADDRESS_SETTING, null);
                server.Kill();
            }
        }
    }

    [Fact]
    public void AServerThatDoesNotAnswerFailsItsBatchesAndTheIdleCallbackStillComes()
    {
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        Environment.SetEnvironmentVariable(ADDRESS_SETTING, "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/");
        try
        {
            // The master lists go out 5 seconds in.
            GameManager game = StartTests.Start(true);
            Control.Wait(GameServerClientProtocolBlacklord.TIMEOUT - 3, 0.1f);
            Assert.Equal(GameState.LoadingGame, game.State);
            Control.Wait(2, 0.1f);
            Assert.Equal(GameState.ServerError, game.State);

            bool? idle = null;
            GameServer.Instance.OnIdleChanged += value => idle = value;
            GameServer.Instance.SetConnected(true);
            Control.Wait(GameServer.ABOUT_TO_BE_IDLE_TIME - 1, 0.1f);
            Assert.Null(idle);
            Control.Wait(2, 0.1f);
            Assert.True(idle);

            silent.Stop();
            Assert.False(Answer(GameServer.Instance.PlayerNotIdle));
        }
        finally
        {
            Environment.SetEnvironmentVariable(ADDRESS_SETTING, null);
            silent.Stop();
        }
    }
}
