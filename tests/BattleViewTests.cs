/*
 * Checks that a multiplayer battle started through GameManager, with views attached, ends exactly
 * like the same seed run headless. It then checks that the end flow reports the result, reaches
 * the result screen and tears down every avatar view. The headless run of seed 7 goes first and
 * gives the expected winner and final health. The game run is then stepped in 0.1 s frames until
 * it leaves PlayingLevel.
 */
using System.Collections.Generic;
using System.Linq;
using DeterministicSimulation;
using UnityEngine;
using Xunit;

public class BattleViewTests
{
    /// <summary>
    /// Counts root objects carrying an AvatarView. The test needs all six avatars to have one
    /// during the battle and none after the result screen.
    /// </summary>
    static int AvatarViews()
    {
        return Control.Roots.Count(root => root.GetComponent<AvatarView>() != null);
    }

    [Fact]
    public void BattleStartedThroughGameManagerEndsAsHeadlessWithItsViewsAndReportsItsResult()
    {
        // Player skills are not activated automatically in this run, yet its end stats must equal
        // those of the game's battle.
        BattleSimulation headless = BattleTests.Start(BattleTests.Battle(7), null, false, false);
        while (headless.EndStats == null)
        {
            headless.Step();
        }
        MultiplayerBattleData battle = BattleTests.Battle(7);
        GameManager game = StartTests.Start(true);
        StartTests.LogIn();
        game.StartBattle(battle, GameMode.Multiplayer);
        Control.Step(0.1f);

        Assert.Equal(GameState.PlayingLevel, game.State);
        Simulation simulation = SimulationView.Instance.BattleSimulation.Simulation;
        List<Avatar> avatars = simulation.GetManager<AvatarsManager>().Avatars;
        // Each avatar's view, looked up by its entity id, must point back at that same avatar.
        Assert.All(avatars, avatar => Assert.Same(avatar, ((AvatarView)SimulationView.Instance.GetEntityView(avatar.EntityId)).Avatar));
        Assert.Equal(6, AvatarViews());
        int entityId = avatars[0].EntityId;
        while (game.State == GameState.PlayingLevel)
        {
            Control.Step(0.1f);
        }

        Assert.Equal(GameState.PlayingLevelEnd, game.State);
        BattleEndStats endStats = SimulationView.Instance.BattleSimulation.EndStats;
        Assert.Equal(headless.EndStats.WinningTeam, endStats.WinningTeam);
        Assert.Equal(headless.EndStats.PlayerStats.FinalHealth, endStats.PlayerStats.FinalHealth);
        Assert.Equal(headless.EndStats.EnemyStats.FinalHealth, endStats.EnemyStats.FinalHealth);
        Assert.Equal(endStats.EnemyStats.HeroesAliveId, battle.result.enemyHeroesAliveIds);
        Control.Wait(GameServerClientProtocolDummy.DELAY + 0.5f, 0.1f);

        Assert.Equal(GameState.PostEndGame, game.State);
        Assert.Equal("ResultScreen", GUI3DManager.Instance.TransitionManager.CurrentState);
        Assert.Null(SimulationView.Instance.BattleSimulation);
        Assert.Null(SimulationView.Instance.GetEntityView(entityId));
        Assert.Equal(0, AvatarViews());
    }
}
