/*
 * Plain result records of a finished battle: the winner and, for each team, hero counts, health,
 * survivors and kills by id. BattleSimulation.Step builds them from each team manager.
 */
using System.Collections.Generic;
using DeterministicSimulation;

public class BattleTeamEndStats
{
    public int HeroesAlive;
    public int HeroesDead;
    public int Heroes;
    public fint FinalHealth;
    public fint MaxHealth;
    public List<int> HeroesAliveId;
    public List<fint> HeroesAliveHealth;
    public Dictionary<int, int> KilledEnemiesById;
}

public class BattleEndStats
{
    public AvatarTeam WinningTeam;
    public BattleTeamEndStats PlayerStats;
    public BattleTeamEndStats EnemyStats;
}
