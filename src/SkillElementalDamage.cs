using DeterministicSimulation;
using UnityEngine;

public class SkillElementalDamage : Skill
{
	private static fint MIN_TIME_BETWEEN_ATTACKS;

	private fint damageAmount;

	private fint chance;

	private fint damageDuration;

	private fint lastHitTime;

	private DamageElementType damageElementType;

	/// <summary>
	/// Runs once, at first use of the type.
	/// </summary>
	static SkillElementalDamage()
	{
	}

	protected override void OnTargetHit(DamageInfo damage, Avatar enemy)
	{
	}
}
