/*
 * Outcome of a battle: the result type, the stars, and for each side the ids and health of heroes
 * still alive plus a dictionary of killed enemies keyed by int.
 */
using System.Collections.Generic;

public class BattleResultData
{
	public BattleResultDataType result;
	public int stars;

	public List<int> playerHeroesAliveIds;
	public List<int> playerHeroesAliveHealth;
	public Dictionary<int, int> playerKilledEnemiesById;

	public List<int> enemyHeroesAliveIds;
	public List<int> enemyHeroesAliveHealth;
	public Dictionary<int, int> enemyKilledEnemiesById;
}
