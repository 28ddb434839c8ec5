/// <summary>
/// A data holder that records only the enemy user name of a battle.
/// </summary>
public class DummyBattleResult
{
	public string EnemyUserName;
}
