/*
 * Runs whole three-against-three battles on a map loaded from resources to check end conditions,
 * end statistics, start placement and that one seed always gives one outcome. Battle resets the
 * control harness and reloads the data cache before building the squads, so each call starts from
 * fresh global state. Start loads the map prefab and initialises a BattleSimulation with an
 * optional listener and view. Run steps until EndStats appears and folds the outcome into a string
 * that two runs can compare, and Placement lists each avatar's current and target cell.
 */
using System.Collections.Generic;
using DeterministicSimulation;
using UnityEngine;
using Xunit;

public class BattleTests
{
    // The heroes a new player gets against the first bot's squad, on the shipped map.
    internal static MultiplayerBattleData Battle(int seed)
    {
        Control.Reset();
        DataCache.Load();
        MultiplayerBattleData battle = new MultiplayerBattleData();
        battle.seed = seed;
        battle.battleTime = 120;
        battle.mapId = "map01";
        battle.playerSquadData = new SquadData();
        battle.playerSquadData.SetHeroData(0, "mage01", HeroQuality.Quality2, 2, "", "", "");
        battle.playerSquadData.SetHeroData(1, "dwarf01", HeroQuality.Quality2, 2, "", "", "");
        battle.playerSquadData.SetHeroData(2, "gundam01", HeroQuality.Quality2, 2, "", "", "");
        battle.enemySquadData = new SquadData();
        battle.enemySquadData.SetHeroData(0, "zCh_zKold", HeroQuality.Quality3, 1, "", "", "");
        battle.enemySquadData.SetHeroData(1, "hood013", HeroQuality.Quality3, 1, "", "", "");
        battle.enemySquadData.SetHeroData(2, "mage014", HeroQuality.Quality3, 1, "", "", "");
        return battle;
    }

    internal static BattleSimulation Start(MultiplayerBattleData battle, ISimulationListener listener, bool useView, bool playerAutomaticSkillActivation = true)
    {
        // The map id names a prefab under Maps whose WorldMap component the simulation is built
        // on.
        WorldMap map = ((GameObject)Resources.Load("Maps/" + battle.mapId)).GetComponent<WorldMap>();
        BattleSimulation battleSimulation = new BattleSimulation();
        battleSimulation.InitSimulation(listener, battle, map, battle.seed, useView, playerAutomaticSkillActivation, true);
        return battleSimulation;
    }

    static string Run(int seed)
    {
        BattleSimulation battleSimulation = Start(Battle(seed), null, false);
        // EndStats stays null while the battle runs, and each Step advances it by one update.
        while (battleSimulation.EndStats == null)
        {
            battleSimulation.Step();
        }
        BattleEndStats stats = battleSimulation.EndStats;
        Assert.Equal(BattleEndCondition.OneAlive, battleSimulation.EndCondition);
        Assert.NotEqual(AvatarTeam.None, stats.WinningTeam);
        bool playerWon = stats.WinningTeam == AvatarTeam.Player;
        BattleTeamEndStats winner = playerWon ? stats.PlayerStats : stats.EnemyStats;
        BattleTeamEndStats loser = playerWon ? stats.EnemyStats : stats.PlayerStats;
        // The winner keeps all three heroes counted and ends hurt but alive. The loser has all
        // three dead and no health left.
        Assert.Equal(3, winner.Heroes);
        Assert.Equal(winner.HeroesAlive, winner.HeroesAliveId.Count);
        Assert.Equal(3, winner.HeroesAlive + winner.HeroesDead);
        Assert.True(winner.FinalHealth > 0 && winner.FinalHealth < winner.MaxHealth);
        Assert.Equal(3, loser.HeroesDead);
        Assert.Equal((fint)0, loser.FinalHealth);

        // The string holds the winning team, the simulation time at the end, each team's surviving
        // ids with their health, and kills per id. Any drift between two runs of one seed changes
        // it.
        string result = stats.WinningTeam + " at " + battleSimulation.Simulation.fixedTime;
        foreach (BattleTeamEndStats team in new[] { stats.PlayerStats, stats.EnemyStats })
        {
            result += " | " + string.Join(",", team.HeroesAliveId) + " " + string.Join(",", team.HeroesAliveHealth);
            foreach (KeyValuePair<int, int> kills in team.KilledEnemiesById)
            {
                result += " " + kills.Key + ":" + kills.Value;
            }
        }
        // The simulation is destroyed before returning so the next run starts clean.
        battleSimulation.Destroy();
        return result;
    }

    static List<string> Placement(BattleSimulation battleSimulation)
    {
        List<string> placement = new List<string>();
        World world = battleSimulation.Simulation.GetManager<World>();
        foreach (Avatar avatar in battleSimulation.Simulation.GetManager<AvatarsManager>().Avatars)
        {
            // Each entry reads as team, id, start cell, "to" and target cell, for example "Player
            // 0 (2, 6) to (9, 6)".
            placement.Add(avatar.Team + " " + avatar.Id + " " + world.GetCellPosition(avatar.Position) + " to " + world.GetCellPosition(avatar.AvatarWorldMapViewProps.endPosition));
        }
        return placement;
    }

    [Fact]
    public void ThreeAgainstThreeBattleEndsWithAWinnerAndTheSameStatsForTheSameSeed()
    {
        string first = Run(7);

        Assert.Equal(first, Run(7));
    }

    [Fact]
    public void BattleTimeUpWithBothSidesStandingEndsWithoutAWinner()
    {
        MultiplayerBattleData battle = Battle(7);
        battle.battleTime = 5;
        BattleSimulation battleSimulation = Start(battle, null, false);
        // With deltaTime as updates per second, say 20, i runs from 1 to 99, giving 99 steps, one
        // short of the 5 s limit. The next single step reaches it and ends the battle with both
        // sides standing.
        for (int i = 1; i < 5 * battleSimulation.Simulation.deltaTime; i++)
        {
            battleSimulation.Step();
        }
        Assert.Null(battleSimulation.EndStats);

        battleSimulation.Step();

        Assert.Equal(BattleEndCondition.BothAlive, battleSimulation.EndCondition);
        Assert.Equal(AvatarTeam.None, battleSimulation.EndStats.WinningTeam);
        Assert.Equal(3, battleSimulation.EndStats.EnemyStats.HeroesAlive);
    }

    [Fact]
    public void SetUpStartsBothTeamsOnTheSameCellsWhetherOrNotAViewListens()
    {
        // Placement is read straight after InitSimulation with no Step, so it shows the set-up
        // positions.
        List<string> headless = Placement(Start(Battle(3), null, false));

        SimulationView view = new GameObject("SimulationView").AddComponent<SimulationView>();
        BattleSimulation viewed = Start(Battle(3), view, true);

        Assert.Equal(headless, Placement(viewed));
        // The viewed simulation still marks cell (12, 4) of map01 with COST_INFINITY.
        Assert.Equal(WorldCell.COST_INFINITY, viewed.Simulation.GetManager<World>().GetCell(12, 4).cost);
        Assert.Equal("Player 0 (2, 6) to (9, 6)", headless[0]);
        // The first enemy's target cell equals its start cell.
        Assert.Equal("Enemy 0 (21, 6) to (21, 6)", headless[3]);
    }
}
