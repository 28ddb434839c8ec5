/*
 * Plays campaign battles through the game's UI harness after a login. It covers a won node paying
 * gold and experience and unlocking the next, the result screen's retry and next buttons, a battle
 * refused for lack of energy and its recharge with gems, and the squads info panel together with
 * quitting a battle. It also checks that every campaign node builds its enemies with level rows.
 * LoggedIn starts the game, logs in, keeps the player data in a static field, opens battle
 * selection and waits 2 s. WaitFor steps 0.1 s frames up to 1000 times, 100 s of game time, before
 * asserting the state.
 */
using System.Collections.Generic;
using System.Linq;
using DeterministicSimulation;
using UnityEngine;
using Xunit;

public class CampaignTests
{
    /// <summary>
    /// Reassigned by every LoggedIn call, so a test must call LoggedIn before reading it.
    /// </summary>
    static PlayerData player;

    static GameManager LoggedIn()
    {
        GameManager game = StartTests.Start(true);
        StartTests.LogIn();
        player = game.LoginData.playerData;
        Control.Touch(Control.Find("FortressView/SelectBattle"), 0.1f);
        Control.Wait(2, 0.1f);
        return game;
    }

    static void WaitFor(GameManager game, GameState state)
    {
        for (int i = 0; i < 1000 && game.State != state; i++)
        {
            Control.Step(0.1f);
        }
        Assert.Equal(state, game.State);
    }

    [Fact]
    public void WonCampaignBattlePaysAndAdvancesAndItsResultsMenuRetriesTheSameNode()
    {
        GameManager game = LoggedIn();
        // The second hero of the squad is expected to gain 15 experience from the win.
        HeroData hero = player.Squad.Heroes[1];
        int xp = hero.Xp;
        Control.Touch(Control.Find("SelectBattle/SinglePlayer"), 0.1f);
        WaitFor(game, GameState.PlayingLevel);
        SinglePlayerBattleData battle = (SinglePlayerBattleData)game.BattleData;
        Assert.Equal("campaign01_node01", battle.singlePlayerId);
        Assert.Equal(GameConstants.SinglePlayerMaxEnergy - 1, player.SpEnergy);
        WaitFor(game, GameState.PostEndGame);

        Assert.Equal(BattleResultDataType.PlayerWon, battle.result.result);
        Assert.Equal(1, player.SinglePlayerProgress.GetWonCount(battle.singlePlayerId));
        // The 1100 gold includes the 100 the result screen shows.
        Assert.Equal(1100, player.Gold);
        Assert.Equal(xp + 15, hero.Xp);
        Assert.Equal("campaign01_node02", player.SinglePlayerProgress.GetNextBattle().Id);
        Control.Wait(3, 0.1f);
        Assert.Equal("100", Control.Find("ResultScreen/Gold/Amount").GetComponent<GUI3DText>().Text);

        Control.Touch(Control.Find("ResultScreen/Menu/Retry"), 0.1f);
        WaitFor(game, GameState.PlayingLevel);
        // Retry makes new battle data for the same node rather than reusing the old.
        Assert.NotSame(battle, game.BattleData);
        Assert.Equal("campaign01_node01", ((SinglePlayerBattleData)game.BattleData).singlePlayerId);
    }

    [Fact]
    public void MultiplayerFightWithoutGoldAfterACampaignBattleShowsNoGoldOnTheResults()
    {
        GameManager game = LoggedIn();
        Control.Touch(Control.Find("SelectBattle/SinglePlayer"), 0.1f);
        WaitFor(game, GameState.PostEndGame);
        MultiplayerTests.Rival("rival", 0);
        MultiplayerBattleData battle = null;
        GameServer.Instance.CreateMultiplayerBattle("map01", "rival", 120, (ok, created) => battle = created);
        // The 1.2 s wait lets the server's callback deliver the battle before it is started.
        Control.Wait(1.2f, 0.1f);
        game.StartBattle(battle, GameMode.Multiplayer);
        WaitFor(game, GameState.PostEndGame);
        Control.Wait(3, 0.1f);
        // After a campaign win showed its gold, this fight's result screen must show 0.
        Assert.Equal("0", Control.Find("ResultScreen/Gold/Amount").GetComponent<GUI3DText>().Text);
    }

    [Fact]
    public void BattleWithoutEnergyIsRefusedUntilARechargeWithGemsFillsIt()
    {
        GameManager game = LoggedIn();
        player.SetSinglePlayerEnergy(0, GameServer.Instance.ServerTime);
        // created starts true, so only a callback reporting failure makes the next assertion pass.
        bool created = true;
        GameServer.Instance.CreateSinglePlayerBattle(player.SinglePlayerProgress.GetNextBattle(), 120, (ok, battle) => created = ok);
        Control.Wait(1.2f, 0.1f);
        Assert.False(created);

        Control.Touch(Control.Find("SelectBattle/SinglePlayer"), 0.1f);
        Control.Touch(Control.Find("RechargeEnergyPopup/Recharge"), 0.1f);
        WaitFor(game, GameState.PlayingLevel);
        // The recharge takes EnergyFullRecoveryCostGems from the 50 gems the test expects the
        // player to hold. The battle that follows then spends one energy from the full bar.
        Assert.Equal(50 - GameConstants.EnergyFullRecoveryCostGems, player.Gems);
        Assert.Equal(GameConstants.SinglePlayerMaxEnergy - 1, player.SpEnergy);
    }

    [Fact]
    public void ThreeCampaignBattlesInOneSessionEachReachTheirResults()
    {
        GameManager game = LoggedIn();
        // The hint to use the heroes' skills shows in the first battle only, which leaves it shown.
        fint useHeroSkillsTime = HudScreen.FEEDBACK_SHOW_USE_HERO_SKILLS_TIME;
        HudScreen.FEEDBACK_SHOW_USE_HERO_SKILLS_TIME = 0;
        Control.Touch(Control.Find("SelectBattle/SinglePlayer"), 0.1f);
        foreach (string node in new[] { "campaign01_node01", "campaign01_node02", "campaign01_node03" })
        {
            WaitFor(game, GameState.PlayingLevel);
            WaitFor(game, GameState.PostEndGame);
            // The value 1000 keeps the hint away in the later battles.
            HudScreen.FEEDBACK_SHOW_USE_HERO_SKILLS_TIME = 1000;
            Assert.Equal(node, ((SinglePlayerBattleData)game.BattleData).singlePlayerId);
            Control.Wait(3, 0.1f);
            Assert.NotNull(Control.Find("ResultScreen/Menu/Next"));
            Control.Touch(Control.Find("ResultScreen/Menu/Next"), 0.1f);
        }
        HudScreen.FEEDBACK_SHOW_USE_HERO_SKILLS_TIME = useHeroSkillsTime;
    }

    [Fact]
    public void SquadsInfoShowsBothSquadsAndAQuitBattlesSurvivorsAreNotFallen()
    {
        GameManager game = LoggedIn();
        Control.Touch(Control.Find("SelectBattle/SinglePlayer"), 0.1f);
        WaitFor(game, GameState.PlayingLevel);
        Control.Wait(2, 0.1f);
        Control.Touch(Control.Find("HUDnew/Buttons/SquadInfo"), 0.1f);
        // Three player avatars and two enemies appear in the squads info panel.
        Assert.Equal(3, Control.Find("HUDnew/SquadsInfo/Player").GetComponentsInChildren<AvatarGUI>().Length);
        Assert.Equal(2, Control.Find("HUDnew/SquadsInfo/Enemy").GetComponentsInChildren<AvatarGUI>().Length);
        Control.Touch(Control.Find("HUDnew/SquadsInfo/Close"), 0.1f);

        Control.Touch(Control.Find("HUDnew/Buttons/Pause"), 0.1f);
        Control.Touch(Control.Find("HUDnew/Options/Quit"), 0.1f);
        WaitFor(game, GameState.PostEndGame);
        Assert.Equal(BattleResultDataType.PlayerSurrender, game.BattleData.result.result);
        // Quitting counts as surrender, and every deployed hero is reported alive.
        Assert.Equal(player.Squad.DeployHeroesIds, game.BattleData.result.playerHeroesAliveIds);
    }

    [Fact]
    public void EveryCampaignNodesEnemiesHaveTheirLevelRows()
    {
        LoggedIn();
        List<SinglePlayerBattleData> battles = new List<SinglePlayerBattleData>();
        foreach (SinglePlayerEntry node in SinglePlayerMasterList.Instance.GetEntries())
        {
            // Asks for a battle for every campaign node. Each callback appends its battle, and the
            // count is checked once the 1.2 s wait is over.
            GameServer.Instance.CreateSinglePlayerBattle(node, 120, (ok, battle) => battles.Add(battle));
        }
        Control.Wait(1.2f, 0.1f);
        Assert.Equal(SinglePlayerMasterList.Instance.GetEntries().Count, battles.Count);
        foreach (SinglePlayerBattleData battle in battles)
        {
            WorldMap map = ((GameObject)Resources.Load("Maps/" + SinglePlayerMasterList.Instance.GetEntry(battle.singlePlayerId).MapId)).GetComponent<WorldMap>();
            BattleSimulation battleSimulation = new BattleSimulation();
            battleSimulation.InitSimulation(null, battle, map, battle.seed, false, true, true);
            AvatarParameters[] enemies = battleSimulation.Simulation.GetManager<BattleTeamManager>(AvatarTeam.Enemy).SortedAvatars;
            // Each battle is built without a view on its node's map. Every enemy hero of the squad
            // must come out with a level entry.
            Assert.Equal(battle.enemySquadData.Heroes.Count, enemies.Count(enemy => enemy.avatarLevelEntry != null));
            battleSimulation.Destroy();
        }
    }
}
