/// <summary>
/// Actions the battle director can pick.
/// </summary>
public enum BattleDirectorActionType
{
	Idle,
	Attack,
	HitByEnemy,
	EvadeEnemy,
	Block,
	UseActiveSkill,
    SidewalkBeforeAttack
}
