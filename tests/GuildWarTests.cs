/*
 * Guild war tests that pair guilds through GameServer, advance game time through the preparation
 * and war phases, and check battles, scores, payouts and the war screens. StartGuildWar either
 * meets a guild whose war is already waiting or is later given a guild of bots, so NoWarWaits
 * clears other guilds' wars first to make the match predictable. AtWar builds two guilds and runs
 * them into the war phase, and Fight reports one battle through the server. Answer here steps the
 * game itself, which lets a request finish after the war updater's own work.
 */
using System;
using UnityEngine;
using Xunit;

public class GuildWarTests
{
    // The backend's answer, after the war updater's own request if one is under way.
    static T Answer<T>(Action<Action<bool, T>> request)
    {
        // Steps up to 50 times 0.1 seconds, that is five seconds of game time, and returns the
        // type's default when no answer came, which the tests read as a refusal.
        bool answered = false;
        T answer = default(T);
        request((ok, result) => { answer = result; answered = true; });
        for (int i = 0; i < 50 && !answered; i++)
            Control.Step(0.1f);
        return answer;
    }

    // No guild but the one named waits for a war.
    static void NoWarWaits(string waiting = null)
    {
        // Clears the war of every cached guild except the named one, so guilds left by earlier
        // tests cannot be matched.
        DataCache.GetGuilds().FindAll(guild => guild.Id != waiting).ForEach(guild => guild.ActiveWarData = null);
    }

    static GuildWarData Start()
    {
        return Answer<GuildWarData>(done => GameServer.Instance.StartGuildWar(done));
    }

    static GuildWarData Read()
    {
        return Answer<GuildWarData>(done => GameServer.Instance.ReadGuildWar(done));
    }

    // The first guild's war waits and the second's meets it; the second's owner is logged in when the war runs.
    static string[] AtWar(out string opponentId)
    {
        // The first guild's owner is the player the second guild's owner will fight, so its id
        // goes out as the opponent.
        opponentId = GuildTests.LogIn().PlayerId;
        string first = GuildTests.Create(GuildMode.Open).Id;
        NoWarWaits();
        // No other war waits, so this war waits for an opponent.
        Start();
        GuildTests.LogIn();
        string second = GuildTests.Create(GuildMode.Open).Id;
        NoWarWaits(first);
        // Only the first guild's war is left waiting, so the second guild joins it and the first
        // stays Guild1.
        Assert.Equal(first, Start().Guild1Id);
        // Runs the preparation out in large steps so the war phase has begun on return.
        Control.Wait(GuildWarData.PREPARATION_TIME, 600);
        return new string[] { first, second };
    }

    // The answer whether the battle gave a point; null when it was refused.
    static bool? Fight(string opponentId, BattleResultDataType result)
    {
        // A null battle means the server refused to create it, and the caller gets null instead of
        // a point answer.
        GuildBattleData battle = Answer<GuildBattleData>(done => GameServer.Instance.CreateGuildBattle(opponentId, 120, done));
        if (battle == null)
            return null;
        battle.result = new BattleResultData { result = result };
        return Answer<bool>(done => GameServer.Instance.UpdateGuildBattleResult(battle, null, done));
    }

    [Fact]
    public void AStartedWarMeetsAGuildOfBotsAfterItsPreparationAndEndsByTime()
    {
        GuildTests.LogIn();
        GuildData guild = GuildTests.Create(GuildMode.Open);
        NoWarWaits();
        // No war waits, so the new war starts in preparation with no second guild.
        GuildWarData war = Start();
        Assert.Equal(GuildWarState.Preparation, war.State);
        Assert.Null(war.Guild2Id);
        Control.Wait(GuildWarData.PREPARATION_TIME, 600);
        war = Read();
        Assert.Equal(GuildWarState.War, war.State);
        // When preparation ends with no match, the war is given a guild of bots whose one member
        // has a squad.
        Assert.StartsWith("guildBots", war.Guild2Id);
        Assert.NotNull(DataCache.GetPlayerData(Assert.Single(war.Guild2Members).PlayerId).Squad);
        Control.Wait(GuildWarData.WAR_TIME, 600);
        war = Read();
        Assert.Equal(GuildWarState.End, war.State);
        // Neither side scored, so there is no winner and no currency is paid.
        Assert.Null(war.Result.GuildIdWinner);
        Assert.Equal(0, guild.Currency);
    }

    [Fact]
    public void AGuildBattleWonCountsForItsAttackerOncePerOpponentMemberUpToItsAttacks()
    {
        string opponentId;
        AtWar(out opponentId);
        // The first win against this opponent member gives a point.
        Assert.True(Fight(opponentId, BattleResultDataType.PlayerWon));
        // A second win against the same member gives none, and a loss gives none either.
        Assert.False(Fight(opponentId, BattleResultDataType.PlayerWon));
        Assert.False(Fight(opponentId, BattleResultDataType.EnemyWon));
        // The third battle used up MAX_ATTACKS, so a fourth is refused.
        Assert.Null(Fight(opponentId, BattleResultDataType.PlayerWon));
        GuildWarData war = Read();
        Assert.Equal(GuildWarMemberData.MAX_ATTACKS, war.Guild2Members[0].BattleResults.Count);
        // The first guild's member records the attacker who defeated it.
        Assert.Equal(war.Guild2Members[0].PlayerId, war.Guild1Members[0].DefeatedByPlayerId);
    }

    [Fact]
    public void TheGuildWithMorePointsWinsTheWarAndIsPaidWhichItsMembersAreToldInTheFortress()
    {
        string opponentId;
        // The second guild's owner is logged in, and its one win is the only point scored.
        string[] guilds = AtWar(out opponentId);
        Fight(opponentId, BattleResultDataType.PlayerWon);
        Control.Wait(GuildWarData.WAR_TIME, 600);
        GuildWarResultData result = Read().Result;
        // Closes the open popups so the war-ended popup can come up through the priority queue.
        GUI3DPopupManager.Instance.CloseAllPopups();
        Control.Wait(GameConstants.PriorityPopupQueueTime, 0.5f);
        // The popup shows the viewer's guild's score first: "1 - 0" although Guild1Score is 0.
        Assert.Equal("1 - 0", GuildTests.Text("GuildWarEndedPopup/Score"));
        Assert.Equal(GuildWarData.WON_CURRENCY.ToString(), GuildTests.Text("GuildWarEndedPopup/Currency"));
        Assert.True(Control.Find("GuildWarEndedPopup/Won").activeSelf);
        Assert.Equal(guilds[1], result.GuildIdWinner);
        Assert.Equal(new[] { 0, 1, GuildWarData.WON_CURRENCY }, new[] { result.Guild1Score, result.Guild2Score, result.Guild2WonCurrency });
        Assert.Equal(GuildWarData.WON_CURRENCY, DataCache.GetGuildData(guilds[1]).Currency);
        Assert.Equal(1, DataCache.GetGuildData(guilds[1]).WarsWon);
        Assert.Equal(1, DataCache.GetGuildData(guilds[0]).WarsLost);
        Assert.Equal(0, DataCache.GetGuildData(guilds[0]).Currency);
    }

    [Fact]
    public void OnlyTheOwnerOrAnAdminStartsAWarAndNoBattleIsFoughtInItsPreparation()
    {
        string ownerId = GuildTests.LogIn().PlayerId;
        GuildData guild = GuildTests.Create(GuildMode.Open);
        GuildTests.LogIn();
        // The player who joins as a normal member is refused when starting a war.
        Answer<JoinGuildResponse>(done => GameServer.Instance.JoinGuild(guild.Id, 0, done));
        Assert.Null(Start());
        GuildTests.LogIn(ownerId);
        // The owner's war counts both members of the guild.
        Assert.Equal(2, Start().Members(guild.Id, true).Count);
        // A guild that already has a war cannot start another.
        Assert.Null(Start());
        // Battles are refused while the war is still in preparation.
        Assert.Null(Fight(ownerId, BattleResultDataType.PlayerWon));
    }

    [Fact]
    public void TheLeaderStartsAWarItsMemberFightsAnOpponentFromTheWarScreenAndComesBackToItsProgress()
    {
        GuildTests.LogIn();
        GameManager game = GuildTests.game;
        GuildTests.Create(GuildMode.Open);
        NoWarWaits();
        // The quest popup is closed first so it cannot catch the following touches.
        GuildTests.Touch("NewQuestPopup/Close");
        GuildTests.Touch("FortressView/HeroesGuild");
        GuildTests.Touch("HeroesGuild/Info/StartWar");
        GuildTests.Touch("GuildWarStartedPreparationPopup/Continue");
        Control.Wait(GameConstants.PriorityPopupQueueTime, 0.1f);
        Assert.Null(Control.Find("GuildWarStartedPreparationPopup"));
        Assert.Equal("Preparation", GuildTests.Text("GuildWar/State"));
        Control.Wait(GuildWarData.PREPARATION_TIME, 600);
        // The extra three seconds let the war screen refresh its state text after the phase
        // change.
        Control.Wait(3, 0.1f);
        Assert.Equal("War", GuildTests.Text("GuildWar/State"));
        Assert.Equal("0/3", GuildTests.Text("GuildWar/Attacks"));
        // Member(Clone) is the first row built in the member list, and it leads to the opponent
        // picker.
        GuildTests.Touch("GuildWar/Members/Member(Clone)");
        Control.Wait(2, 0.1f);
        Assert.Equal("Bot 1", GuildTests.Text("GuildSelectOpponent/Enemy/Name"));
        GuildTests.Touch("GuildSelectOpponent/Fight");
        // Steps at most 150 seconds of game time until the battle reaches PostEndGame, so a battle
        // that never ends does not hang the test.
        for (int i = 0; i < 1500 && game.State != GameState.PostEndGame; i++)
            Control.Step(0.1f);
        Control.Wait(3, 0.1f);
        GuildTests.Touch("ResultScreen/Menu/GuildWar");
        Assert.Equal("1/3", GuildTests.Text("GuildWar/Attacks"));
        GuildTests.Touch("GuildWar/Progress");
        // One battle shows as one attack marker in the progress popup, with the second marker
        // still hidden.
        Assert.True(Control.Find("GuildWarProgressPopup/List/Member(Clone)/Attack1").activeSelf);
        Assert.False(Control.Find("GuildWarProgressPopup/List/Member(Clone)/Attack2").activeSelf);
    }
}
