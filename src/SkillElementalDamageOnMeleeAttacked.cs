/*
 * Retaliation skill. When a known attacker hits the caster in melee, at least a second after the
 * last trigger and with a successful roll on Chance, the attacker takes elemental damage over
 * time.
 */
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

	static SkillElementalDamageOnMeleeAttacked()
	{
		MIN_TIME_BETWEEN_ATTACKS = 1;
	}

	protected override void OnAvatarHit(DamageInfo damage, Avatar attacker)
	{
		damageAmount = GetFint(SkillParameterType.DamageBase);
		chance = GetFint(SkillParameterType.Chance);
		damageDuration = GetFint(SkillParameterType.DamageDuration);
		damageElementType = GetDamageElementType();
		// Parameters are read on each hit. lastHitTime changes only when the effect fires, so a
		// failed roll lets the next melee hit try again at once.
		if (attacker != null && damage.damageType == DamageType.Melee && Time >= lastHitTime + MIN_TIME_BETWEEN_ATTACKS && avatar.Roll(chance)) {
			lastHitTime = Time;
			attacker.StartElementalDamage(damageAmount, damageElementType, damageDuration, avatar);
		}
	}
}
