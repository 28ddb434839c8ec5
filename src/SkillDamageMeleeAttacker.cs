/*
 * Counter-damage skill. When the caster takes melee damage from a known attacker, at least a
 * second after its last counter, a roll on Chance decides whether it deals its base damage, in its
 * element, back to the attacker.
 */
using DeterministicSimulation;
using UnityEngine;

public class SkillDamageMeleeAttacker : Skill
{
	private static fint MIN_TIME_BETWEEN_ATTACKS;

	private DamageElementType damageElementType;

	private fint damageAmount;

	private fint chance;

	private fint lastHitTime;

	static SkillDamageMeleeAttacker()
	{
		MIN_TIME_BETWEEN_ATTACKS = 1;
	}

	protected override void OnAvatarHit(DamageInfo damage, Avatar attacker)
	{
		// Parameters are read again on every hit, before the checks.
		damageElementType = GetDamageElementType();
		damageAmount = GetFint(SkillParameterType.DamageBase);
		chance = GetFint(SkillParameterType.Chance);
		// The conditions short-circuit left to right, so the chance is rolled only when the others
		// hold. lastHitTime changes only when the counter fires.
		if (attacker != null && damage.damageType == DamageType.Melee && Time >= lastHitTime + MIN_TIME_BETWEEN_ATTACKS && avatar.Roll(chance)) {
			lastHitTime = Time;
			Damage(attacker, CreateDamage(damageAmount, damageElementType));
		}
	}
}
