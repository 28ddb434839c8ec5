/*
 * Checks guest login on the offline backend. A new guest gets the starting squad, buildings and
 * currencies, and a player stored through the data cache comes back after a restart. A save file
 * edited on disk is refused. Each test builds a fresh scene with a GameServer and drives its
 * callback-based requests by stepping frames until the callback runs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LoginTests
{
    /// <summary>
    /// Every building id the new player must own at level one; the first test walks this list.
    /// </summary>
    static readonly string[] BUILDING_IDS = {
        BuildingData.TREASURY_ID, BuildingData.ALTAR_ID, BuildingData.HEROES_GUILD_ID, BuildingData.MINES_ID,
        BuildingData.ARMORY_ID, BuildingData.SAGE_TOWER_ID, BuildingData.BARRACKS_ID, BuildingData.HALL_OF_HEROES_ID,
        BuildingData.TAVERN_ID, BuildingData.TRAINING_GROUNDS_ID };

    // A new scene with a GameServer on the offline backend, as after a start of the game.
    static GameServer StartServer()
    {
        Control.Reset();
        return new GameObject("GameServer").AddComponent<GameServer>();
    }

    // Sends a request and steps frames until its callback runs.
    static (bool ok, T data) Request<T>(Action<Action<bool, T>> send)
    {
        // The callback only records its arguments, and the loop below steps frames so the
        // asynchronous request can finish. The 200-step cap turns a lost callback into a failed
        // assertion rather than an endless loop.
        bool done = false;
        (bool, T) result = (false, default(T));
        send((ok, data) => { done = true; result = (ok, data); });
        for (int i = 0; i < 200 && !done; i++)
        {
            Control.Step(0.1f);
        }
        Assert.True(done);
        return result;
    }

    static LoginData LoginAsNewGuest(GameServer server)
    {
        // A new random guest id on each call keeps a test from logging into a player that another
        // test created. SwitchLogin must succeed before Login, which then loads or creates that
        // player.
        Assert.True(Request<LoginStatus>(e => server.SwitchLogin("guest-" + Guid.NewGuid().ToString("N"), null, e)).ok);
        (bool ok, LoginData login) = Request<LoginData>(server.Login);
        Assert.True(ok);
        return login;
    }

    [Fact]
    public void NewPlayerGetsThreeHeroesBuildingsAtLevelOneAndStartingCurrencies()
    {
        LoginData login = LoginAsNewGuest(StartServer());

        PlayerData player = login.playerData;
        Assert.Equal(LoginStatus.Ok, login.status);
        Assert.StartsWith(PlayerData.GUEST_PLAYER_ID_PREFIX, player.PlayerId);
        Assert.Equal(new[] { "mage01", "dwarf01", "gundam01" }, player.Squad.Heroes.ConvertAll(hero => hero.AvatarId));
        foreach (string id in BUILDING_IDS)
        {
            Assert.Equal(1, player.Buildings.GetBuildingData(id).Level);
        }
        Assert.Equal(1000, player.Gold);
        Assert.Equal(50, player.Gems);
    }

    [Fact]
    public void SameIdAfterARestartGetsTheStoredPlayer()
    {
        GameServer server = StartServer();
        PlayerData first = LoginAsNewGuest(server).playerData;
        // A second login on the same server returns the very same PlayerData instance, so the
        // server keeps the logged-in player in memory.
        Assert.Same(first, Request<LoginData>(server.Login).data.playerData);
        first.Gold = 1234;
        // Writing the changed gold back through the data cache is what lets it survive the new
        // server below. The assertions show that the stored id also survives Control.Reset.
        DataCache.SetPlayerData(first);

        (bool ok, LoginData login) = Request<LoginData>(StartServer().Login);

        Assert.True(ok);
        Assert.Equal(first.PlayerId, login.playerData.PlayerId);
        Assert.Equal(1234, login.playerData.Gold);
        Assert.Equal(3, login.playerData.Squad.Heroes.Count);
    }

    [Fact]
    public void ChangedSaveIsRefusedWithAnErrorThatReachesTheCallerAsFalse()
    {
        PlayerData player = LoginAsNewGuest(StartServer()).playerData;
        string path = Path.Combine(Application.persistentDataPath, player.PlayerId + ".save");
        string save = File.ReadAllText(path);
        // Only the stored gold text is changed. The inequality check proves the file really
        // differs, so the refusal below can only come from the edited content.
        File.WriteAllText(path, save.Replace("\"gold\":1000", "\"gold\":999999"));
        Assert.NotEqual(save, File.ReadAllText(path));

        (bool ok, LoginData login) = Request<LoginData>(StartServer().Login);

        // The login callback reports failure and passes a null LoginData, instead of the player
        // with the altered gold.
        Assert.False(ok);
        Assert.Null(login);
    }
}
