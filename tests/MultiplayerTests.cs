/*
 * Plays multiplayer through the UI and through GameServer requests. It covers paying gold to find
 * opponents, honor and prizes after a fight, defence logs with replay and revenge, the
 * leaderboard, and other players' saves as opponents. New players come from logging in again,
 * while rivals are written straight into the data cache. Fight and WaitFor step frames with
 * Control so that callbacks and state changes finish before the asserts. WaitFor reads the static
 * game of the latest login.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MultiplayerTests
{
    /// <summary>
    /// Set by LoggedInPlayer; each new login replaces it, so WaitFor always watches the latest
    /// game.
    /// </summary>
    static GameManager game;

    // Each test's data folder holds only the players it makes.
    public MultiplayerTests()
    {
        // xUnit builds a new instance for each test, so every test points the persistent data path
        // at its own new temporary folder. Saves from earlier tests therefore can't show up here
        // as opponents or leaderboard rows.
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
    }

    static PlayerData LoggedInPlayer()
    {
        game = StartTests.Start(true);
        StartTests.LogIn();
        return game.LoginData.playerData;
    }

    static string Text(string path)
    {
        return Control.Find(path).GetComponent<GUI3DText>().Text;
    }

    /// <summary>
    /// Builds a minimal rival with one level-1 mage01 in slot 0 and the given honor. It is stored
    /// through the data cache so the backend can find it by id, and other test classes reuse it.
    /// </summary>
    internal static PlayerData Rival(string id, int honorPoints)
    {
        PlayerData rival = new PlayerData();
        rival.PlayerId = id;
        rival.HonorPoints = honorPoints;
        rival.Squad = new SquadData();
        rival.Squad.SetHeroData(0, "mage01", HeroQuality.Quality1, 1, "", "", "");
        DataCache.SetPlayerData(rival);
        return rival;
    }

    // A battle against the opponent created by the backend, with the result given.
    internal static UpdateMultiPlayerBattleDataResultResponse Fight(string opponentId, BattleResultDataType result)
    {
        MultiplayerBattleData battle = null;
        UpdateMultiPlayerBattleDataResultResponse response = null;
        // The ok flags are ignored, so a failed create leaves battle null and the result
        // assignment below throws.
        GameServer.Instance.CreateMultiplayerBattle("map01", opponentId, 120, (ok, created) => battle = created);
        Control.Wait(1.2f, 0.1f);
        // The battle is never played. A result carrying only the outcome is attached and reported,
        // so the honor and prize logic runs on that outcome alone.
        battle.result = new BattleResultData();
        battle.result.result = result;
        GameServer.Instance.UpdateMultiplayerBattleResult(battle, null, (ok, updated) => response = updated);
        Control.Wait(1.2f, 0.1f);
        return response;
    }

    static void WaitFor(GameState state)
    {
        // Steps up to 1500 frames, which is 150 seconds of game time, enough for a whole battle to
        // reach the wanted state. On a timeout the assertion then fails with both states shown.
        for (int i = 0; i < 1500 && game.State != state; i++)
        {
            Control.Step(0.1f);
        }
        Assert.Equal(state, game.State);
    }

    [Fact]
    public void FindingAnOpponentSpendsItsCostAndTheNextFindShowsAnotherUntilTheGoldIsShort()
    {
        PlayerData player = LoggedInPlayer();
        Control.Touch(Control.Find("FortressView/SelectBattle"), 0.1f);
        Control.Wait(2, 0.1f);
        Control.Touch(Control.Find("SelectBattle/Multiplayer"), 0.1f);
        Control.Wait(1.5f, 0.1f);
        // Entering the multiplayer screen finds the first opponent and costs 50 gold, taking the
        // starting 1000 to 950. Each further find costs another 50.
        Assert.Equal(950, player.Gold);
        string first = Text("SelectOpponent/Enemy/Name");
        Assert.StartsWith("dummyBot", first);
        Assert.Equal("50", Text("SelectOpponent/Enemy/WonHonor"));

        Control.Touch(Control.Find("SelectOpponent/NextOpponent"), 0.1f);
        Control.Wait(1.5f, 0.1f);
        Assert.Equal(900, player.Gold);
        Assert.NotEqual(first, Text("SelectOpponent/Enemy/Name"));

        // With 49 gold, one short of the 50 cost, the next find is refused: no gold is spent and
        // the opponent screen closes.
        player.Gold = 49;
        Control.Touch(Control.Find("SelectOpponent/NextOpponent"), 0.1f);
        Control.Wait(1.5f, 0.1f);
        Assert.Equal(49, player.Gold);
        Assert.Null(Control.Find("SelectOpponent"));
    }

    [Fact]
    public void WinsAndLossesMoveHonorByTheFormulaAndAPrizePaysOnceItsHonorIsReached()
    {
        PlayerData player = LoggedInPlayer();
        PlayerData rival = Rival("rival", 1200);
        // From 1000 honor against a rival at 1200, a win moves 91 points, leaving 1091 and 1109.
        // It also passes honor_100, honor_300 and honor_1000, whose prizes raise gold from 1000 to
        // 1500 and gems from 50 to 110.
        player.HonorPoints = 1000;
        UpdateMultiPlayerBattleDataResultResponse response = Fight("rival", BattleResultDataType.PlayerWon);
        Assert.Equal(1091, player.HonorPoints);
        Assert.Equal(1109, rival.HonorPoints);
        Assert.Equal(new[] { "honor_100", "honor_300", "honor_1000" }, response.claimedMultiPlayerPizeEntries.Select(prize => prize.Id));
        Assert.Equal(1500, player.Gold);
        Assert.Equal(110, player.Gems);

        // A loss at 1091 against the rival's 1109 costs the player 45 honor (down to 1046), while
        // the rival stays at 1109.
        Fight("rival", BattleResultDataType.EnemyWon);
        Assert.Equal(1046, player.HonorPoints);
        Assert.Equal(1109, rival.HonorPoints);

        // Going back below 1000 and winning again to 1070 passes honor_1000 a second time. Yet
        // claimedPrizes is empty and gems stay at 110, so that prize pays only once. MpEnergy is 2
        // after the three fights.
        player.HonorPoints = 990;
        response = Fight("rival", BattleResultDataType.PlayerWon);
        Assert.Equal(1070, player.HonorPoints);
        Assert.Empty(response.claimedPrizes);
        Assert.Equal(110, player.Gems);
        Assert.Equal(2, player.MpEnergy);
    }

    [Fact]
    public void BattleWonIsInTheLosersDefenceLogWhereItReplaysAsItEndedAndIsAvenged()
    {
        // Two logins make two players. The first becomes the defender, cut down to its first hero
        // with 500 honor and saved, and the second attacks it with a full squad in the real battle
        // started below.
        string defenderId = LoggedInPlayer().PlayerId;
        PlayerData attacker = LoggedInPlayer();
        PlayerData defender = DataCache.GetPlayerData(defenderId);
        defender.HonorPoints = 500;
        defender.Squad.RemoveDeployHero(defender.Squad.Heroes[1]);
        defender.Squad.RemoveDeployHero(defender.Squad.Heroes[2]);
        DataCache.SetPlayerData(defender);
        MultiplayerBattleData battle = null;
        GameServer.Instance.CreateMultiplayerBattle("map01", defenderId, 120, (ok, created) => battle = created);
        Control.Wait(1.2f, 0.1f);
        game.StartBattle(battle, GameMode.Multiplayer);
        WaitFor(GameState.PostEndGame);
        BattleResultData result = battle.result;
        Assert.Equal(BattleResultDataType.PlayerWon, result.result);
        // The loss costs the defender 100 honor, from 500 down to 400.
        Assert.Equal(400, defender.HonorPoints);

        Control.Wait(4, 0.1f);
        Assert.True(Control.Find("HonorProgressPopup/Friend1").activeSelf);
        Assert.Equal(defenderId, Text("HonorProgressPopup/Friend1/Name"));
        Assert.Equal("400", Text("HonorProgressPopup/Friend1/Points"));
        Control.Touch(Control.Find("HonorProgressPopup"), 0.1f);
        Assert.Null(Control.Find("HonorProgressPopup"));
        Control.Touch(Control.Find("NewQuestPopup/Close"), 0.1f);
        // Setting the stored player id to the defender and logging in again shows the defence from
        // the loser's side. It lists the new battle and names the attacker as its revenge
        // opponent.
        PlayerPrefs.SetString("playerId", defenderId);
        GameServer.Instance.Login(game.OnLogin);
        Control.Wait(8, 0.1f);
        Assert.Equal(new[] { battle }, game.LoginData.newBattles);
        Assert.Equal(new[] { attacker.PlayerId }, game.LoginData.newBattlesRevengeOpponentIds);
        Assert.Equal(attacker.PlayerId, Text("NewBattles/List/Battle(Clone)/Opponent"));
        // The row shows the defender's change of -100, which matches the drop from 500 to 400.
        Assert.Equal("-100", Text("NewBattles/List/Battle(Clone)/Honor"));

        Control.Touch(Control.Find("NewBattles/List/Battle(Clone)/Replay"), 0.1f);
        WaitFor(GameState.PlayingLevel);
        WaitFor(GameState.Fortress);
        // The replay builds a new result object, yet its outcome and the surviving heroes' health
        // equal those of the real battle, so it ends as the battle did.
        Assert.NotSame(result, battle.result);
        Assert.Equal(result.result, battle.result.result);
        Assert.Equal(result.playerHeroesAliveHealth, battle.result.playerHeroesAliveHealth);

        Control.Wait(6, 0.1f);
        Control.Touch(Control.Find("NewBattles/List/Battle(Clone)/Revenge"), 0.1f);
        WaitFor(GameState.PlayingLevel);
        // The revenge battle faces the attacker's deployed heroes, and starting it removes the
        // battle from newBattles.
        MultiplayerBattleData revenge = (MultiplayerBattleData)game.BattleData;
        Assert.Equal(attacker.PlayerId, revenge.OpponentUserId);
        Assert.Equal(attacker.Squad.DeployHeroesIds, revenge.enemySquadData.DeployHeroesIds);
        Assert.Empty(game.LoginData.newBattles);

        MultiplayerBattleLogData log = null;
        // Once the new battles are cleared, the battle log read back has a null battles list, not
        // an empty one.
        Assert.True(FortressTests.Answer(done => GameServer.Instance.ClearNewBattles(done)));
        GameServer.Instance.ReadBattleLog((ok, read) => log = read);
        Control.Wait(1.2f, 0.1f);
        Assert.Null(log.battles);
    }

    [Fact]
    public void LeaderboardRanksThePlayersByHonorAndARowShowsThatPlayersSquad()
    {
        PlayerData player = LoggedInPlayer();
        player.HonorPoints = 200;
        Rival("rival1", 300);
        Rival("rival2", 100);
        Control.Touch(Control.Find("FortressView/Leaderboard"), 0.1f);
        Control.Wait(1.5f, 0.1f);
        SelectLeaderboardEntryButton[] rows = Control.Find("Leaderboard/List").GetComponentsInChildren<SelectLeaderboardEntryButton>();
        // Rows are ordered by honor, highest first: rival1 at 300, the player at 200, rival2 at
        // 100, with positions 1 to 3.
        Assert.Equal(new[] { "rival1", player.PlayerId, "rival2" }, rows.Select(row => row.playerName.Text));
        Assert.Equal(new[] { "1", "2", "3" }, rows.Select(row => row.positionText.Text));

        Control.Touch(rows[0].gameObject, 0.1f);
        Control.Wait(1.5f, 0.1f);
        // rival1's squad holds only mage01 at level 1, so the first slot reads "mage01 1" and the
        // second slot is hidden.
        Assert.Equal("mage01 1", Text("LeaderboardSquad/Heroes/Hero1"));
        Assert.False(Control.Find("LeaderboardSquad/Heroes/Hero2").activeSelf);
    }

    [Fact]
    public void AnotherPlayersSaveIsAnOpponentAndOnTheLeaderboardFromTheFirstStart()
    {
        string rivalId = LoggedInPlayer().PlayerId;
        LoggedInPlayer();
        FindOpponentResultData found = null;
        // Successive finds can return different opponents, so up to ten finds are tried until the
        // earlier player's save comes up. If none of them does, the assertion fails.
        for (int i = 0; i < 10 && (found == null || found.playerId != rivalId); i++)
        {
            found = EconomyTests.Answer<FindOpponentResultData>(done => GameServer.Instance.FindOpponent(done));
        }
        Assert.Equal(rivalId, found.playerId);
        LeaderboardData leaderboard = EconomyTests.Answer<LeaderboardData>(done => GameServer.Instance.QueryLeaderboard(LeaderboardData.LEADERBOARD_DEFAULT_ID, done));
        Assert.Contains(rivalId, leaderboard.Entries.Select(entry => entry.PlayerId));
    }

    [Fact]
    public void ADefenceBattleReachesTheLoserAfterANewStartWhereTheRevengeCommandCreatesItsRevengeOnce()
    {
        string defenderId = LoggedInPlayer().PlayerId;
        string attackerId = LoggedInPlayer().PlayerId;
        // The attacker is the latest login and reports a win over the defender without playing.
        // Logging in as the defender must then deliver exactly that one battle, carrying the
        // attacker's id for revenge.
        Fight(defenderId, BattleResultDataType.PlayerWon);
        GuildTests.LogIn(defenderId);
        LoginData login = GuildTests.game.LoginData;
        Assert.Equal(attackerId, Assert.Single(login.newBattles).playerSquadData.PlayerId);
        Assert.Equal(new[] { attackerId }, login.newBattlesRevengeOpponentIds);

        MultiplayerBattleData revenge = EconomyTests.Answer<MultiplayerBattleData>(done => GameServer.Instance.CreateMultiplayerRevengeBattle("map01", attackerId, 120, done));
        Assert.Equal(attackerId, revenge.OpponentUserId);
        // A second revenge against the same attacker answers null, so one defence can be avenged
        // only once.
        Assert.Null(EconomyTests.Answer<MultiplayerBattleData>(done => GameServer.Instance.CreateMultiplayerRevengeBattle("map01", attackerId, 120, done)));
    }
}
