using DeterministicSimulation;
using UnityEngine;

public class SkillElementalDamageOnMeleeAttacked : Skill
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
	static SkillElementalDamageOnMeleeAttacked()
	{
	}

	protected override void OnAvatarHit(DamageInfo damage, Avatar attacker)
	{
	}
}
